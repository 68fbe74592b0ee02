/*
 * Tracks the current location and the location to load next, as static AbstractLocationData
 * references shared across scenes. Init reads the saved location ID from a DBController parameter.
 * It then loads that ID's UniLocationData asset from ResourcesFolder or from one of two additive
 * folders. GoToNextLocation and GoToLocation set nextLocationData, mark the saved ID as changed
 * and start the loading scene. SetNextLocAsCurrent makes the next location current, and Save
 * writes the ID only when it changed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class LevelController : Singleton<LevelController>
{

    public LevelController()
    {
        Instance = this;
    }

    public static AbstractLocationData nextLocationData
    {
        get;
        private set;
    }

    /// <summary>
    /// Falls back to UNI_LEVEL when there is no controller instance or no current data.
    /// </summary>
    public static int currentLevel
    {
        get
        {
            if (Singleton<LevelController>.Instance == null)
            {
                return UNI_LEVEL;
            }
            if (currentLevelData == null)
            {
                return UNI_LEVEL;
            }
            return currentLevelData.SaveID;
        }
    }

    public static void SetNextLocAsCurrent()
    {
        currentLevelData = nextLocationData;
    }

    /// <summary>
    /// For an additive location, returns the SaveID of the location after it; otherwise returns the
    /// current SaveID.
    /// </summary>
    public static int currentMainLevel
    {
        get
        {
            if (Singleton<LevelController>.Instance == null)
            {
                return UNI_LEVEL;
            }
            if (currentLevelData == null)
            {
                return UNI_LEVEL;
            }
            if (currentLevelData.IsAdditiveLocation)
            {
                return currentLevelData.nextLocation.SaveID;
            }
            return currentLevelData.SaveID;
        }
    }

    public static AbstractLocationData currentMainLevelData
    {
        get
        {
            if (Singleton<LevelController>.Instance == null)
            {
                return null;
            }
            if (currentLevelData == null)
            {
                return null;
            }
            if (currentLevelData.IsAdditiveLocation)
            {
                return currentLevelData.nextLocation;
            }
            return currentLevelData;
        }
    }

    private bool needInit = true;
    public void Init()
    {
        if (!needInit)
            return;
        // needInit turns later calls into no-ops.
        needInit = false;
        toTutorial = !PlayerPrefs.HasKey("TutorialCompleted");
        toTutorial = false;
        if (Singleton<DBController>.Instance == null)
        {
            throw new NullReferenceException("DBController null in init");
        }
        data = Singleton<DBController>.Instance.GetParamData(5200, 0);
        // With no saved record, a new one starts at the tutorial location or UNI_LEVEL and is
        // flagged for Save.
        if (data == null)
        {
            data = new DBParametrData(5200, 0);
            data.IntValue = toTutorial ? tutorialLocation.SaveID : UNI_LEVEL;
            needSave = true;
        }

        // Lookup order is ResourcesFolder plus ID, then Additive0, then Additive1, e.g. ID 7 tries
        // ResourcesFolder + "7" first, then .../Additive0/UniLocation7.
        UniLocationData uni = Resources.Load<UniLocationData>(ResourcesFolder + data.IntValue);
        AbstractLocationData dat = null;
        if (uni == null)
        {
            uni = Resources.Load<UniLocationData>("Locations/Additive/Additive0/UniLocation" + data.IntValue);
            if (uni == null)
            {
                uni = Resources.Load<UniLocationData>("Locations/Additive/Additive1/UniLocation" + data.IntValue);
            }
        }
        if (uni == null)
        {
            throw new Exception("Have no level to load. Version:" + Singleton<DBController>.Instance.GetGameVersion() + " Start Level:" + ResourcesFolder + data.IntValue);
        }
        else
        {
            dat = uni.location;
        }
        // When DeathContoller reports death, an additive location is skipped in favour of its
        // nextLocation.
        if (dat.IsAdditiveLocation)
        {
            if (DeathContoller.IsDeathStatic())
            {
                dat = dat.nextLocation;
            }
        }

        currentLevelData = dat;
        // Both point to the same object, so IsFirstLoad stays true until a GoTo call replaces
        // nextLocationData.
        nextLocationData = dat;
    }

    public void Save()
    {
        if (needSave && Singleton<DBController>.Instance != null)
        {
            needSave = false;
            Singleton<DBController>.Instance.AddObject(data, false);
        }
    }

    public static bool ISTutorialStarted()
    {
        return currentLevel == -1;
    }

    public void LoadCurrentLevel()
    {
        SceneChanger.instance.GoToLoadinScene();
    }

    public void GoToNextLocation()
    {
        // Init must have run first, because data and currentLevelData are dereferenced here.
        nextLocationData = currentLevelData.nextLocation;
        data.IntValue = nextLocationData.SaveID;
        needSave = true;
        SceneChanger.instance.GoToLoadinScene();

        SleepController.Instance.FinishBlockedSleep(false);
    }

    public void GoToLocation(AbstractLocationData locData)
    {
        GoToLocation(locData.SaveID);
    }

    public void GoToLocation(int i)
    {
        UniLocationData uni = Resources.Load<UniLocationData>(ResourcesFolder + i);
        if (uni == null)
        {
            uni = Resources.Load<UniLocationData>("Locations/Additive/Additive0/UniLocation" + i);
            if (uni == null)
            {
                uni = Resources.Load<UniLocationData>("Locations/Additive/Additive1/UniLocation" + i);
            }
        }
        // If the ID is in none of the three folders, uni is null and this throws before data
        // changes.
        nextLocationData = uni.location;
        data.IntValue = nextLocationData.SaveID;
        needSave = true;
        SleepController.Instance.FinishBlockedSleep(false);
        SceneChanger.instance.GoToLoadinScene();

    }

    public static bool IsFirstLoad()
    {
        return nextLocationData == currentLevelData;
    }

    /// <summary>
    /// Uses the same three-folder lookup as GoToLocation, but returns null when nothing is found
    /// and changes no state.
    /// </summary>
    public UniLocationData LoadLocation(int i)
    {
        UniLocationData uni = Resources.Load<UniLocationData>(ResourcesFolder + i);
        if (uni == null)
        {
            uni = Resources.Load<UniLocationData>("Locations/Additive/Additive0/UniLocation" + i);
            if (uni == null)
            {
                uni = Resources.Load<UniLocationData>("Locations/Additive/Additive1/UniLocation" + i);
            }
        }

        return uni;
    }

    public const int UNI_LEVEL = 0;
    public static AbstractLocationData currentLevelData;

    private DBParametrData data;
    public static bool toTutorial;
    public PreCreatedLocationData tutorialLocation;
    public string ResourcesFolder;

    bool needSave;
}
