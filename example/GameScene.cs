// The build settings' two scenes as the editor's scene files would hold them: the components of
// src/, their fields set as the serializer does, and blank sprites named for their role.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Index 0 builds a splash scene with only a SplashScreen on an object named Splash, and index 1
/// builds the game. This must run before SceneManager.LoadScene looks the index up, and a second
/// call replaces both entries.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Index 0 builds a splash scene with only a SplashScreen on an object named Splash, and index
    /// 1 builds the game. This must run before SceneManager.LoadScene looks the index up, and a
    /// second call replaces both entries.
    /// </summary>
    public static void Register()
    {
        SceneManager.BuildSettings[0] = () => Add<SplashScreen>("Splash");
        SceneManager.BuildSettings[1] = BuildGame;
    }

    private static void BuildGame()
    {
        // Panels come first so that later components can take them as field values. Later Adds
        // reuse these names, so Add<GameplayUI>("Gameplay") joins this panel's object beside its
        // Animator and PanelUI.
        PanelUI home = Panel("Home"), gameplay = Panel("Gameplay"), pause = Panel("Pause"), complete = Panel("Complete");
        PanelUI shop = Panel("Shop"), pack = Panel("Pack"), setting = Panel("Setting");

        Add<EventDispatcher>("EventDispatcher");
        Add<HintController>("HintController");
        // The order must follow the Scene enum, because SceneController indexes this array by
        // (int)scene: Home is 0 and Pack is 5. The Setting panel is absent here and is passed only
        // to RateUI.
        Add<SceneController>("SceneController", ("_panels", new[] { home, gameplay, pause, complete, shop, pack }));
        Add<LevelController>("LevelController", ("_title", Add<Text>("Title")));
        Add<AudioController>("AudioController", ("_music", Add<AudioSource>("MusicSource")), ("_sfx", Add<AudioSource>("SfxSource")));
        Add<Admob>("Admob");
        Add<Analytics>("Analytics");

        // Arguments are evaluated before the outer call, so Panel("Reward") creates the Reward
        // object and Add<RewardUI> then finds it and adds to it.
        RewardUI reward = Add<RewardUI>("Reward", ("_panel", Panel("Reward")), ("_title", Add<Text>("RewardTitle")),
            ("_count", Add<Text>("RewardCount")), ("_hint", Add<Image>("RewardImage")),
            ("_countSprite", Art("HintCountIcon")), ("_maxSprite", Art("HintMaxIcon")));
        ShopUI shopUI = Add<ShopUI>("Shop", ("_panel", shop), ("_reward", reward),
            ("_videoHint", Hidden("ShopVideoHint")), ("_removeAds", new GameObject("RemoveAds")));
        Add<UIController>("UIController", ("Hint", Add<Button>("HintButton")), ("Pause", Add<Button>("PauseButton")),
            ("_shop", shopUI), ("_hintVideo", Hidden("HintVideo")));
        Add<GameplayUI>("Gameplay", ("_panel", gameplay), ("_shop", shopUI), ("_shaking", Add<Animator>("Clock")),
            ("_ads", Add<Image>(Hidden("AddHint").name)));
        Add<CompleteUI>("Complete", ("_panel", complete), ("_firework", Add<ParticleSystem>("Firework")));

        // The nested Add<AnimalPack>("Pack") runs first and joins the Pack panel's object, which
        // ends up with Animator, PanelUI, AnimalPack and PackUI in that order.
        PackUI packUI = Add<PackUI>("Pack", ("_panel", pack), ("_content", Panel("PackContent")),
            ("_animalPack", Add<AnimalPack>("Pack", ("_panel", pack))), ("_try", Hidden("Try")),
            ("_packInfo", new GameObject("PackInfo")), ("_gallery", Hidden("Gallery")), ("_buttonTryMore", Hidden("TryMore")),
            ("_shopAnimalPack", new GameObject("ShopAnimalPack")), ("_prices", Add<Text>("Price")));
        Add<GalleryUI>("Gallery", ("_galleryImages", Enumerable.Range(0, 3).Select(i => Add<Image>("Image" + i)).ToArray()),
            ("_gallerySprites", Enumerable.Range(0, 3).Select(i => Art("Gallery" + i)).ToArray()));
        Add<IAPManager>("IAPManager", ("_pack", packUI), ("_shop", shopUI));

        Add<HintUI>("Hint", ("_panel", Panel("Hint")));
        Add<VideoHintUI>("VideoHint", ("_panel", Panel("VideoHint")), ("_shop", shopUI), ("_button", Hidden("VideoHintButton")),
            ("_image", Add<Image>("VideoHintImage")), ("_normal", Art("VideoHintNormal")), ("_max", Art("VideoHintMax")));
        Add<RateUI>("Rate", ("_setting", setting), ("_panel", Panel("Rate")), ("_reward", reward), ("_rate", Add<Image>("RateButton")));
        Add<TermController>("Term", ("_panel", Panel("Term")));

        Add<Tutorial>("Tutorial", ("_step1", Add<Animation>("Step1")), ("_step2", Add<Animation>("Step2")),
            ("_step3", Add<Animation>("Step3")), ("Apple", Add<PieceTutorial>("Apple")), ("Leaf", Add<PieceTutorial>("Leaf")));
        foreach (string channel in new[] { "Music", "Sound" })
            Add<SoundButtonUI>(channel, ("_isButtonMusic", channel == "Music"), ("_buttonImage", Add<Image>(channel)),
                ("_spriteOn", Art(channel + "On")), ("_spriteOff", Art(channel + "Off")));
    }

    /// <summary>
    /// Adds T to the object of that name, made if the scene has none yet, and sets its fields.
    /// </summary>
    private static T Add<T>(string objectName, params (string Field, object Value)[] fields) where T : Component, new()
    {
        // Reuses any object that already has this name, so Adds sharing a name stack their
        // components on one object.
        T component = (GameObject.Find(objectName) ?? new GameObject(objectName)).AddComponent<T>();
        foreach ((string field, object value) in fields)
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    /// <summary>
    /// A panel: an Animator and a PanelUI, whose OnValidate fills its animator as the editor does.
    /// </summary>
    private static PanelUI Panel(string objectName)
    {
        Add<Animator>(objectName);
        PanelUI panel = Add<PanelUI>(objectName);
        // Scenes are built while Engine.Loading is set, so nothing has been awoken yet; OnValidate
        // is sent directly and reaches every component on the object.
        panel.gameObject.SendMessage("OnValidate");
        return panel;
    }

    private static GameObject Hidden(string objectName)
    {
        var go = new GameObject(objectName);
        // During a load this only marks the object inactive, so LoadScene afterwards skips Awake
        // and OnEnable for its components.
        go.SetActive(false);
        return go;
    }

    private static Sprite Art(string role)
    {
        return new Sprite { name = role };
    }
}
