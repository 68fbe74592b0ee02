/*
 * Builds every scene object and inspector value the game expects, with no scene files. Register
 * sets up the location assets and chains them into a loop: Meadow, then the additive Chest, then
 * both Forest versions, then back to Meadow. It also maps each scene name to a builder. BuildLogo
 * makes the persistent controllers root and the main menu, and BuildLocation makes a level's top
 * object, dog, windows and camera. Both builders lean on Fill, which uses reflection to give every
 * empty component or GameObject field its own child object. Any value set before Fill is left
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the location assets and the scenes the game loads, with the objects and
/// inspector values each scene holds.
/// </summary>
public static class Scenes
{
    public const string LocationsFolder = "Locations/UniLocation";

    /// <summary>
    /// Registers the location assets and a builder for each scene the game loads.
    /// </summary>
    public static void Register()
    {
        // Forest and ForestNew share SaveID 1 and differ only by version (1 and 2). Uni groups
        // them under the one asset at LocationsFolder + 1, i.e. "Locations/UniLocation1".
        var meadow = Location(0, "Meadow", false, new Color(0.5f, 0.8f, 1f), 1);
        var forestOld = Location(1, "Forest", false, new Color(0.2f, 0.5f, 0.3f), 1);
        var forestNew = Location(1, "ForestNew", false, new Color(0.1f, 0.4f, 0.2f), 2);
        var chest = Location(100, "Chest", true, new Color(0.6f, 0.4f, 0.1f), 1);
        Resources.Register(LocationsFolder + 0, Uni(meadow));
        Resources.Register(LocationsFolder + 1, Uni(forestOld, forestNew));
        Resources.Register("Locations/Additive/Additive0/UniLocation100", Uni(chest));
        // The links are loaded from the paths registered just above, so registration has to come
        // first.
        meadow.location.nextLocationData = Resources.Load<UniLocationData>("Locations/Additive/Additive0/UniLocation100");
        chest.location.nextLocationData = Resources.Load<UniLocationData>(LocationsFolder + 1);
        // Both Forest versions point back to the Meadow asset, closing the loop of locations.
        forestOld.location.nextLocationData = forestNew.location.nextLocationData = Resources.Load<UniLocationData>(LocationsFolder + 0);
        SceneManager.RegisterScene("Logo", BuildLogo);
        SceneManager.RegisterScene("Empty", () => { });
        foreach (var scene in new[] { "Meadow", "Forest", "ForestNew", "Chest" })
        {
            // All four location scenes share one builder; what differs between them comes from the
            // current level data it reads.
            SceneManager.RegisterScene(scene, BuildLocation);
        }
    }

    /// <summary>
    /// Builds an inactive location object. It is 20 wide and 100 high, the start position is (10,
    /// 1), and it has three part children Part0..Part2. It is tagged for the GOOGLE_PLAY platform
    /// with the given version.
    /// </summary>
    private static LocationVersionEntry Location(int saveId, string scene, bool additive, Color color, int version)
    {
        var go = new GameObject(scene);
        go.SetActive(false);
        var data = go.AddComponent<LocationData>();
        data.SaveID = saveId;
        data.SceneName = scene;
        data.IsAdditiveLocation = additive;
        data.Width = 20;
        data.Height = 100;
        data.DownStonesHeight = 3;
        data.startPosition = new Vector2(10, 1);
        data.graphicPack = go.AddComponent<LocationGraphicPack>();
        data.graphicPack.BgColor = color;
        data.partsPrefabs = new List<ItemBehaviour>();
        for (int i = 0; i < 3; i++)
        {
            data.partsPrefabs.Add(Child<ItemBehaviour>(go, "Part" + i));
        }
        var entry = new PlatformVersionEntry { platform = Platforms.GOOGLE_PLAY, version = version };
        return new LocationVersionEntry { location = data, version = new List<PlatformVersionEntry> { entry } };
    }

    /// <summary>
    /// Wraps one or more location versions in an inactive UniLocationData named after the first
    /// version's SaveID. With no arguments, versions[0] throws.
    /// </summary>
    private static UniLocationData Uni(params LocationVersionEntry[] versions)
    {
        var go = new GameObject("UniLocation" + versions[0].location.SaveID);
        go.SetActive(false);
        var uni = go.AddComponent<UniLocationData>();
        uni.locations = versions;
        foreach (var version in versions)
        {
            // The location objects become children of the wrapper, so each group sits under one
            // parent.
            version.location.transform.SetParent(go.transform);
        }
        return uni;
    }

    /// <summary>
    /// The logo scene: the logo, the main menu with its licence error window, and the controllers'
    /// root (off until the logo has played) that stays for the whole game.
    /// </summary>
    public static void BuildLogo()
    {
        var controllers = new GameObject("Controllers");
        // The root starts inactive; LogoVideoController receives it below through its controllers
        // field.
        controllers.SetActive(false);
        var changer = controllers.AddComponent<SceneChanger>();
        controllers.AddComponent<DBController>();
        controllers.AddComponent<LevelController>().ResourcesFolder = LocationsFolder;
        var language = controllers.AddComponent<LanguageController>();
        language.languageSprites = new List<Sprite>();
        foreach (var name in new[] { "English", "German", "Chinese (Simplified)", "Persian", "Arabic", "Russian", "Estonian", "Armenian" })
        {
            language.languageSprites.Add(Sprite.Create(name, Vector2.one));
        }
        var sounds = controllers.AddComponent<SoundsController>();
        // AudioClip.Create with 44100 samples at 44100 Hz on one channel gives a one-second clip.
        sounds.idleClips = new[] { AudioClip.Create("Sleep", 44100, 1, 44100, false) };
        foreach (AudioTypes type in Enum.GetValues(typeof(AudioTypes)))
        {
            // Every AudioTypes value except NONE gets one entry holding one one-second clip named
            // after the type.
            if (type != AudioTypes.NONE)
            {
                sounds.entries.Add(new AudioEntry { type = type, clips = new[] { AudioClip.Create(type.ToString(), 44100, 1, 44100, false) } });
            }
        }
        Fill(sounds);
        controllers.AddComponent<BillingController>();
        controllers.AddComponent<Purchaser>();
        var licence = controllers.AddComponent<ALMLLogic>();
        changer.loadingScreen = Child<LoadingScreen>(controllers, "LoadingScreen");
        changer.loadingScreen.gameObject.SetActive(false);
        // progressText is reached only after Fill, which creates its child object if the field was
        // empty.
        Fill(changer.loadingScreen);
        changer.loadingScreen.progressText.gameObject.AddComponent<SmartLocalization.Editor.LocalizedText>();

        Fill(new GameObject("Interface").AddComponent<InterfaceController>());
        var menu = new GameObject("MainMenu").AddComponent<MainMenuWindow>();
        // The menu component starts disabled, and its GameObject is passed to LogoVideoController
        // at the end of this method.
        menu.enabled = false;
        menu.throwVelocity = new Vector2(2, 3);
        Fill(menu);
        licence.errorWindow = new GameObject("ErrorWindow").AddComponent<MainMenuErrorWindow>();
        licence.errorWindow.gameObject.SetActive(false);
        Fill(licence.errorWindow);
        // Set after Fill; Fill only handles Component and GameObject fields, so a list field is
        // left to be set by hand.
        licence.errorWindow.slotsToDisablePermament = new List<string> { "shadow" };
        licence.errorWindow.animation.animations = new List<AnimationInfo>
        {
            new AnimationInfo { name = "In", length = 0.5f },
            new AnimationInfo { name = "Out", length = 0.5f, eventTimes = new List<float> { 0.5f } }
        };
        // okButtonAnimation is the Animation that Fill made just above, so these clips must come
        // after Fill.
        Clips(licence.errorWindow.okButtonAnimation, ("In", 0.5f), ("Out", 0.5f));

        var logo = new GameObject("Logo").AddComponent<LogoVideoController>();
        logo.controllers = controllers;
        logo.mainMenuController = menu;
    }

    /// <summary>
    /// A location scene: its top object with the level's controllers, the dog, the windows and
    /// the camera.
    /// </summary>
    public static void BuildLocation()
    {
        var top = new GameObject("Top");
        top.AddComponent<TopObjectRegistrator>();
        // Each type is added to the same top object and filled in turn. A field that one component
        // needs from another is set right after its own component's Fill.
        foreach (var type in new[] { typeof(MapController), typeof(ItemsController), typeof(EnergyController), typeof(InterfaceController),
            typeof(LightController), typeof(MultipleTrigger), typeof(AutoEatController), typeof(VegetableAutoSleepController),
            typeof(FrameTutorialController), typeof(SocialWindowsController), typeof(DeathContoller), typeof(ComicsController),
            typeof(PausePanel), typeof(NewShopController), typeof(SpecialActionsController), typeof(PushNotifyController),
            typeof(HealthController), typeof(BuffController), typeof(PortalController), typeof(WearController),
            typeof(CrystalController), typeof(DailyBonusController), typeof(IngameTutorial), typeof(OldIngameTutorial),
            typeof(TutorialController), typeof(InventoryItemsController), typeof(GameCenterController) })
        {
            var component = (MonoBehaviour)top.AddComponent(type);
            if (component is InventoryItemsController inventory)
            {
                // The sticker is assigned before Fill, so Fill finds keysSticker set and skips it.
                inventory.keysSticker = Sticker(top);
            }
            Fill(component);
        }
        // popupCanvas is the child Fill created for InterfaceController; here it gets an 800×600
        // size.
        InterfaceController.instance.popupCanvas.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
        // actionWear exists only because Fill went one level into SpecialActionsController's own
        // fields.
        Singleton<SpecialActionsController>.Instance.actionWear.icon = Sprite.Create("Wear", Vector2.one);

        var walls = Child<AdminWallController>(top, "Walls");
        // The side walls sit at x = -1 and x = 52 with size 1×5; the floor is 5×1 at x = 0.
        walls.LeftWall = Wall(walls.gameObject, "LeftWall", new Vector2(1, 5), -1);
        walls.RightWall = Wall(walls.gameObject, "RightWall", new Vector2(1, 5), 52);
        walls.downWall = Wall(walls.gameObject, "DownWall", new Vector2(5, 1), 0);

        var dog = new GameObject("Dog");
        dog.tag = "Player";
        dog.transform.SetParent(top.transform);
        // LevelController.currentLevelData must already be set when this runs. For locations from
        // Location, this is (10, 1).
        dog.transform.position = LevelController.currentLevelData.startPosition;
        var body = dog.AddComponent<Rigidbody2D>();
        var dogBehaviour = dog.AddComponent<DogBehaviour>();
        // DogBehaviour and PlayerController share the one Rigidbody2D.
        dogBehaviour.rigidbody2D = body;
        dogBehaviour.dogAnimator = dog.AddComponent<DogAnimator>();
        dog.AddComponent<PlayerController>().rigidbody2D = body;

        // SleepController is added after the dog so it can take the dog's behaviour and animator
        // directly.
        var sleep = top.AddComponent<SleepController>();
        sleep.dogBehaviour = dogBehaviour;
        sleep.dogAnimator = dogBehaviour.dogAnimator;
        // The buttons are set before Fill so it leaves the array alone; after Fill they are all
        // hidden.
        sleep.SleepEnergyBuyButtons = new[] { Child<SleepEnergyBuyButton>(top, "BuyEnergy1"), Child<SleepEnergyBuyButton>(top, "BuyEnergy2") };
        Fill(sleep);
        // buttonAnimation comes from the Fill call just before, so its clip can only be added now.
        Clips(sleep.buttonAnimation, ("RespButtonBlink", 0.5f));
        foreach (var button in sleep.SleepEnergyBuyButtons)
        {
            button.gameObject.SetActive(false);
        }

        // OldIngameTutorial was added in the loop above; its hints get a single DigHint object.
        top.GetComponent<OldIngameTutorial>().hints = new[] { Child<Transform>(top, "DigHint").gameObject };

        var help = Child<MoneyHelpBehaviour>(top, "HelpDev");
        help.storeID = "help_dev";
        Singleton<InventoryItemsController>.Instance.donatItems = new List<AbstractItem> { help };
        var popup = Child<DonatPopup>(top, "DonatPopup");
        popup.gameObject.SetActive(false);
        popup.items = new AbstractItem[] { help };
        popup.elements = new[] { Child<DonatWindowElement>(popup.gameObject, "Element") };
        popup.elements[0].item = help;
        // Eleven day images, Day0 to Day10, are made before Fill, which does not handle array
        // fields.
        popup.pbElements = new Image[11];
        for (int i = 0; i < popup.pbElements.Length; i++)
        {
            popup.pbElements[i] = Child<Image>(popup.gameObject, "Day" + i);
        }
        Fill(popup);
        // These images come from Fill on the popup, so the fitters can only be added after it.
        foreach (var image in new[] { popup.actionWear, popup.dailyBonusItem, popup.sa_doubleWearImage })
        {
            image.gameObject.AddComponent<AspectRatioFitter>();
        }
        popup.BonusPBACtiveSprite = Sprite.Create("BonusDay", Vector2.one);
        popup.crystalSprite = Sprite.Create("Crystal", Vector2.one);
        var crystal = Singleton<InventoryItemsController>.Instance.crystalItem;
        // Giving the crystal item a SpriteRenderer lets a GetIcon that reads the object's sprite
        // return the crystal sprite.
        crystal.gameObject.AddComponent<SpriteRenderer>().sprite = popup.crystalSprite;
        DailyBonusController.instance.items = new[] { crystal };
        // This count pairs index for index with items: the single crystal item gets the count 5.
        DailyBonusController.instance.counts = new[] { 5 };
        popup.animation.animations = new List<AnimationInfo>
        {
            new AnimationInfo { name = "In_big", length = 0.5f },
            new AnimationInfo { name = "Out_big", length = 0.5f }
        };
        // The element's item is already set, so Fill leaves that field and fills only the rest.
        Fill(popup.elements[0]);

        var comics = new GameObject("Comics");
        // The comics object starts inactive. ComicsController.IsComicsActive therefore reports
        // false until the window is shown.
        comics.SetActive(false);
        comics.transform.SetParent(top.transform);
        var window = comics.AddComponent<LevelChangeWindow>();
        window.elements = new[] { Child<ComicsWindowsElement>(comics, "Comics1"), Child<ComicsWindowsElement>(comics, "Comics2") };
        foreach (var element in window.elements)
        {
            // Each comic gets a Lock child, which ComicsWindowsElement.SetEnableState hides when
            // the comic opens.
            element.lockIcon = Child<Transform>(element.gameObject, "Lock").gameObject;
        }
        Fill(window);

        var camera = Child<Camera>(top, "Camera");
        camera.gameObject.AddComponent<LocationBGColorChanger>();
    }

    /// <summary>
    /// The keys sticker: its background, key container and element prefab with their clips.
    /// </summary>
    private static KeysSticker Sticker(GameObject top)
    {
        var go = new GameObject("KeysSticker");
        // The sticker is built while inactive and only switched on at the end, once every
        // reference is set.
        go.SetActive(false);
        go.transform.SetParent(top.transform);
        var sticker = go.AddComponent<KeysSticker>();
        sticker.ContentBgTransform = Child<RectTransform>(go, "Bg");
        sticker.ContentBgFitter = go.AddComponent<ContentSizeFitter>();
        sticker.ContentBgLayout = go.AddComponent<HorizontalLayoutGroup>();
        sticker.keysContainer = Child<RectTransform>(go, "Keys");
        var element = sticker.elementPrefab = Child<KeyStickerElement>(go, "Key");
        // The key element is an inactive prefab under the sticker.
        element.gameObject.SetActive(false);
        element.gameObject.AddComponent<RectTransform>();
        element.LayoutElement = element.gameObject.AddComponent<LayoutElement>();
        Clips(element.animator = element.gameObject.AddComponent<Animation>(), ("Show", 0.2f), ("Hide", 0.2f));
        Child<RectTransform>(element.gameObject, "Icon");
        // The sticker's own animation gets Open, Close and KeyStickerClickAnim clips, each 0.2
        // long.
        Clips(sticker.animator = go.AddComponent<Animation>(), ("Open", 0.2f), ("Close", 0.2f), ("KeyStickerClickAnim", 0.2f));
        sticker.elementWidth = 50;
        sticker.leftoffset = 20;
        sticker.timeForOneWithPixel = 0.01f;
        sticker.openCloseRightOffset = 10;
        go.SetActive(true);
        return sticker;
    }

    private static GameObject Wall(GameObject top, string name, Vector2 size, float x)
    {
        // Places a named Renderer child at (x, 0) with bounds of the given size centred on the
        // origin, and returns its GameObject.
        var wall = Child<Renderer>(top, name);
        wall.transform.position = new Vector3(x, 0);
        wall.bounds = new Bounds(Vector3.zero, size);
        return wall.gameObject;
    }

    /// <summary>
    /// Adds named clips to an animation.
    /// </summary>
    public static void Clips(Animation animation, params (string name, float length)[] clips)
    {
        foreach (var clip in clips)
        {
            // Each clip is added under its own name, so it can be looked up by that name.
            animation.AddClip(new AnimationClip { name = clip.name, length = clip.length }, clip.name);
        }
    }

    /// <summary>
    /// Adds a child object with a component of type T.
    /// </summary>
    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        // The new object is parented before the component is added, so the component is created
        // already in place under the parent.
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Gives every empty inspector reference of a component (an object, a UI part, a sticker)
    /// its own child object, as the scene holds one for each, two levels deep. Objects that the
    /// game shows by itself start hidden.
    /// </summary>
    public static void Fill(Component component, int depth = 2)
    {
        // Walks from the component's type up through its base types. It stops at the first type
        // from the assembly that declares GameObject, so only fields declared above the engine's
        // own classes are touched.
        for (var type = component.GetType(); type.Assembly != typeof(GameObject).Assembly; type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                bool isObject = field.FieldType == typeof(GameObject);
                // A field is skipped if it already holds a value, or if it is neither a GameObject
                // nor a concrete Component type.
                if (field.GetValue(component) != null || !isObject && (!typeof(Component).IsAssignableFrom(field.FieldType) || field.FieldType.IsAbstract))
                {
                    continue;
                }
                var go = new GameObject(field.Name);
                go.transform.SetParent(component.transform);
                if (isObject)
                {
                    // A bare GameObject field gets a hidden child object.
                    go.SetActive(false);
                    field.SetValue(component, go);
                    continue;
                }
                // A Transform field takes the new object's own transform instead of adding a
                // component.
                var child = field.FieldType == typeof(Transform) ? go.transform : go.AddComponent(field.FieldType);
                field.SetValue(component, child);
                // The game's own parts (stickers, windows) are shown by the game.
                if (field.FieldType.Namespace == null)
                {
                    go.SetActive(false);
                    // Recursion goes one level less each time. With the default depth 2, the
                    // component's fields are filled, plus the fields of its global-namespace
                    // children, and no further.
                    if (depth > 1)
                    {
                        Fill(child, depth - 1);
                    }
                }
            }
        }
    }
}
