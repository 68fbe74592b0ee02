/*
 * Runs the whole level load in one coroutine that Start launches through LoadMainLevel. It shows a
 * random advice and opens the database. When the load is not the first, it saves, tears down the
 * current scene and advances to the next location before loading that location's scene
 * asynchronously. The bar then tracks the scene load up to 50%, then map generation until
 * loadedMap turns true, then a two-second ease to 100%. Finally it sets up the shop, sounds and
 * purchasing, fires the load events, closes the transaction, hides itself and starts autosave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DiggyDog.Gates;
using ExEvent;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

/// <summary>
/// Контроллер экрана загрузки.
/// </summary>
public class
    LoadingScreen : MonoBehaviour
{
    /// <summary>
    /// Единичный экземпляр.
    /// </summary>
    public static LoadingScreen instance;

    /// <summary>
    /// Визуальные элементы с фоном экрана.
    /// </summary>
    public GameObject loadingBG;

    /// <summary>
    /// Текст совета.
    /// </summary>
    public Text progressText;

    /// <summary>
    /// Камера, которую включает экран загрузки.
    /// </summary>
    public Camera camera;

    /// <summary>
    /// Переходить в обучение в следующей загрузке.
    /// </summary>
    public static bool ToTutorial;

    /// <summary>
    /// Текущий прогресс загрузки.
    /// </summary>
    private float loadProgress;

    /// <summary>
    /// Текстовый вывод прогресса.
    /// </summary>
    public Text loaderProgressText;

    /// <summary>
    /// Событие, оповещающее об окончании загрузки уровня.
    /// </summary>
    public static Action OnLevelLoad;

    /// <summary>
    /// Обычный логотип.
    /// </summary>
    public GameObject defaultLogo;

    /// <summary>
    /// Логотип для китайского арта.
    /// </summary>
    public GameObject chineLogo;

    /// <summary>
    /// Количество советов.
    /// </summary>
    public const int ADVICES_COUNT = 25;

    /// <summary>
    /// Событие "Перед сменной уровня"
    /// </summary>
    public static event Action OnStartChangeScene;
    
    
    /// <summary>
    /// Set to false when a load is not the first, and never set back to true here.
    /// </summary>
    public static bool CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION = true;
    /// <summary>
    /// Cleared only after the map, the shop and the special actions are ready.
    /// </summary>
    public static bool IS_LOADING_NOW = true;
    
    /// <summary>
    /// Загружена ли карта.
    /// Сбрасывается после загрузки и выставляется в true в контроллере уровня после генерации.
    /// </summary>
    public static bool loadedMap;

    /// <summary>
    /// Registers the instance when Unity constructs the component, before Start runs.
    /// </summary>
    public LoadingScreen()
    {
        instance = this;
    }

    /// <summary>
    /// Запуск.
    /// </summary>
    public void Start()
    {
        // Stops a load coroutine still running on this component, so a restart does not run two
        // sequences.
        base.StopAllCoroutines();
        loadProgress = 0;
        loadedMap = false;
        defaultLogo.SetActive(true);
        chineLogo.SetActive(false);
        camera.gameObject.SetActive(true);
        gameObject.SetActive(true);
        LoadMainLevel();
    }

    /// <summary>
    /// Загрузка уровня.
    /// </summary>
    public void LoadMainLevel()
    {
        SoundsController.instance.EnableMainMenuSource();
        StartCoroutine(DisplayLoadingScreen());
    }

    /// <summary>
    /// Загрузка обучения.
    /// </summary>
    public void LoadTutorial()
    {
    }

    /// <summary>
    /// Заполнение прогресса загрузки.
    /// </summary>
    public UnityEngine.UI.Image loaderProgress;

    /// <summary>
    /// Полоса прогресса загрузки.
    /// </summary>
    public UnityEngine.UI.Image progressBar;

    private void SetProgressValue(float progress)
    {
        loadProgress = progress;
        // The progress value is a percentage, so 47.8 fills 0.478 of the image. The label cuts off
        // the fraction at either decimal separator and shows 47%.
        loaderProgress.fillAmount = progress / 100;

        loaderProgressText.text = progress.ToString().Split(new[] {'.', ','})[0] + "%";
    }

    /// <summary>
    /// Корутина, создающее окно загрузки.
    /// </summary>
    private IEnumerator DisplayLoadingScreen()
    {
        // Game time is frozen during loading, which is why the final wait uses unscaled time.
        Time.timeScale = 0;
        camera.depth = 3;

        SleepController.SleepDogAfterLoad = false;
        LoadingScreen.IS_LOADING_NOW = true;

        SetProgressValue(0);

        SoundsController.instance.EnableMainMenuSource();
        SoundsController.instance.StartLoaderMusic();

        SetProgressValue(0f);
        loadingBG.SetActive(true);

        int adviceIndex = Random.Range(0, ADVICES_COUNT);
        // A pick of 12 is raised by 1 to 9, so it becomes one of the keys 13 to 21.
        if (adviceIndex == 12)
        {
            adviceIndex += Random.Range(1, 10);
        }

        progressText.GetComponent<LocalizedText>().SetKey("Advices." + adviceIndex, false);
        yield return null;
        yield return DBController.Instance.InitDB();
        // The transaction stays open until the end of loading, so all database work in between
        // falls inside it.
        DBController.Instance.StartTransaction();

        LevelController.Instance.Init();
        if (!LevelController.IsFirstLoad())
        {
            LoadingScreen.CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION = false;
            yield return DBController.Instance.AutoSaveForce();
            // Exceptions while notifying listeners and destroying persistent objects are
            // swallowed, so the scene switch still goes ahead.
            try
            {
                OnStartChangeScene.Invoke();
                Destroy(TopObjectRegistrator.Instance.gameObject);
                if (ExEvent.EventDispatcher.Instance)
                    Destroy(EventDispatcher.Instance.gameObject);
            }
            catch (Exception)
            {
            }

            SceneManager.LoadScene("Empty");
            yield return null;
            yield return Resources.UnloadUnusedAssets();
            LevelController.SetNextLocAsCurrent();
        }
        else
        {
            InGameAdController.Load();
        }

        yield return null;
        yield return null;
        yield return null;

        LoadingScreen.loadedMap = false;
        var asyncOperation = SceneManager.LoadSceneAsync(LevelController.currentLevelData.SceneName);
        while (!asyncOperation.isDone)
        {
            // The scene load fills the first half of the bar: a progress of 0.5 shows 25%.
            SetProgressValue(asyncOperation.progress * 50);
            yield return null;
        }

        yield return null;

        ApplicationEvents.InitByLocation.Call();

        yield return null;

        // Additive locations skip registering top-level objects.
        if (LevelController.currentLevelData.IsAdditiveLocation != true)
        {
            TopObjectRegistrator.Instance.RegisterAll();
        }

        yield return null;

        ApplicationEvents.OnLoad.Call();

        SetProgressValue(50f);

        float time = 0;

        // Waits for map generation to finish, showing the map controller's own percentage in the
        // meantime.
        while (!loadedMap)
        {
            SetProgressValue(MapController.Instance.loadingProgress);
            yield return null;
        }

        while (time < 2f)
        {
            time += Time.unscaledDeltaTime;
            // Eases the bar from 96 to 100 over two real seconds; after one second it shows 98.
            SetProgressValue(Mathf.Lerp(96, 100, time / 2f));
            yield return new WaitForEndOfFrame();
        }

        try
        {
            // A failed version save is logged and does not stop the load.
            DBController.Instance.SaveCurrentVersion();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        yield return null;

        // FindObjectsOfTypeAll also returns inactive objects; the first shop controller found is
        // initialised.
        NewShopController newShopController = Resources.FindObjectsOfTypeAll<NewShopController>()[0];
        newShopController.Init();

        System.GC.Collect();

        yield return null;
        yield return null;
        if (SpecialActionsController.Instance != null)
        {
            SpecialActionsController.Instance.OnFullFinishCompleted();
        }

        LoadingScreen.IS_LOADING_NOW = false;

        // Chooses the sound state. Comics get the comics snapshot. A sleeping dog turns the sleep
        // snapshot on while the pause panel is hidden. An alive, awake dog turns it off, and a
        // dead one turns slow sound off.
        if (ComicsController.IsComicsActive() != true)
        {
            if (SleepController.Instance.IsSleeping)
            {
                if (!PausePanel.Instance.pauseGO.activeInHierarchy)
                {
                    SoundsController.instance.SleepSnapshotActive(true);
                }
            }
            else
            {
                if (DeathContoller.Instance.IsAlive == true)
                    SoundsController.instance.SleepSnapshotActive(false);
                else
                    SoundsController.instance.SetSlowSound(false);
            }
        }
        else
        {
            SoundsController.instance.EnableComicsSnapshot();
        }

        // Purchasing and donation settings are set up only when the tutorial has not started.
        if (!LevelController.ISTutorialStarted())
        {
            Purchaser.Instance.InitializePurchasing();
            BillingController.instance.FillDonatSettings(DonatPopup.Instance);
        }

        ApplicationEvents.OnFinishLoad.Call();
        UnityDeeplinks.CheckDeeplinks();

        if (OnLevelLoad != null)
            OnLevelLoad();



        yield return null;

        // Closes the transaction opened after database initialisation.
        DBController.Instance.FinishTransaction();

        SoundsController.instance.StartAmbient(PlayerController.Instance.transform);
        SoundsController.instance.Invoke("DestroyMainMenuSource", 1);


        // The loading camera and screen are hidden only after every step above, and then periodic
        // saving starts.
        camera.gameObject.SetActive(false);
        gameObject.SetActive(false);



        
        DBController.Instance.StartAutoSave();

        yield return null;
    }
}
