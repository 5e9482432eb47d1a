/*
 * The game's two scenes as they hold them, built in code for the engine stand-in: every object,
 * script and inspector field that the scripts read, and the prefabs that they lay out.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class scenes
{
    /// <summary>
    /// The player settings and both scenes, under the names the scripts load them by.
    /// </summary>
    public static void Register()
    {
        Application.identifier = "com.example.ballgame";
        Application.productName = "Ball Game";
        // Frame looks the name up here when the scene loads, so a name given to Engine.Start or
        // SceneManager.LoadScene with no entry throws KeyNotFoundException; the build runs only
        // then, with Awaken held back until it ends.
        Engine.AddScene("firstscene", firstscene);
        Engine.AddScene("sc", sc);
    }

    static void firstscene()
    {
        GameObject canvas = make("canvas", null);
        main_ui_manager menu = add<main_ui_manager>("menu", canvas);
        menu.splashscreen = make("splash", canvas, false);
        menu.coinshow = add<Text>("coin_label", canvas);
        menu.high_score = add<Text>("best_score_label", canvas);
        menu.vibrate_on = make("vibrate_on_icon", canvas);
        menu.vibrate_off = make("vibrate_off_icon", canvas);
        // The seconds set the clip's length: 0.2 s becomes 8820 samples at 44100 Hz, which
        // AudioClip.Create turns back into 0.2, so a non-looping play stops on its 13th frame of
        // Engine.step.
        menu.button = sound("button_sound", canvas, 0.2f);
        menu.background = sound("music", canvas, 60f);
        menu.background.loop = true;

        // The panel starts inactive, so sound_main under it gets neither Awake nor Start, and
        // FindObjectsOfType and GameObject.Find skip its sliders, until the panel is set active.
        menu.setting_UI = make("settings_panel", canvas, false);
        sound_main volume = menu.setting_UI.AddComponent<sound_main>();
        volume.background = menu.background;
        volume.coin = sound("coin_sound", menu.setting_UI, 0.5f);
        volume.audioMixer = new AudioMixer("music", "sound");
        volume.musicslider = add<Slider>("music_slider", menu.setting_UI);
        // The listeners are wired by hand, as the inspector would wire them; the slider starts at
        // 0 and calls them only on a change, so a first slide to 0 calls nothing.
        volume.musicslider.onValueChanged.AddListener(volume.Setmusicvolumn);
        volume.soundslider = add<Slider>("sound_slider", menu.setting_UI);
        volume.soundslider.onValueChanged.AddListener(volume.Setsoundvolumn);

        menu.shop_UI = make("shop_panel", canvas, false);
        shop store = menu.shop_UI.AddComponent<shop>();
        // The player's swipe command reaches this through FindObjectOfType, which sees only active
        // objects, so it has a target only while shop_panel is active.
        menu.shop_UI.AddComponent<ScrollSnapRect>();
        store.pricetext = add<Text>("price_label", menu.shop_UI);
        store.coin_show = add<Text>("shop_coin_label", menu.shop_UI);
        store.Buy_button = make("buy_button", menu.shop_UI);
        store.lock_Image = make("lock_image", menu.shop_UI);
        store.Continue_play_button = make("continue_button", menu.shop_UI);
        store.shoppopup = make("confirm_popup", menu.shop_UI, false);
        store.notmoneypopup = make("not_enough_coins_popup", menu.shop_UI, false);

        add<AdViewScene>("ads", null);
    }

    static void sc()
    {
        gamemanaget world = add<gamemanaget>("game_manager", null);
        world.U_size_min = 30;
        world.U_size_max = 60;
        for (int i = 0; i < 5; i++)
        {
            // Prefabs stay outside Engine.objects and are never active, so their components never
            // wake; gamemanaget must have private fields named plateform0 to plateform4, or
            // inspector throws.
            inspector(world, "plateform" + i, Engine.Prefab("plateform" + i));
        }
        for (int i = 0; i < 7; i++)
        {
            GameObject obstacle = Engine.Prefab("U_object" + i);
            // Because isTrigger is not set, Engine.Collide delivers OnCollisionEnter to gameover
            // on any copy the ball hits; copies made by Instantiate keep both components.
            obstacle.AddComponent<BoxCollider>();
            obstacle.AddComponent<gameover>();
            inspector(world, "U_object" + i, obstacle);
        }
        for (int i = 7; i < 10; i++)
        {
            inspector(world, "U_coin" + i, Engine.Prefab("U_coin" + i));
        }

        GameObject canvas = make("canvas", null);
        ui_manager ui = add<ui_manager>("ui_manager", canvas);
        ui.showcoin = add<Text>("coin_label", canvas);
        ui.main_bestscore = add<Text>("best_score_label", canvas);
        ui.gameovermenu = make("gameover_menu", canvas, false);
        ui.gameover_bestscore = add<Text>("gameover_best_score_label", ui.gameovermenu);
        ui.gameover_score = add<Text>("gameover_score_label", ui.gameovermenu);
        ui.pausemenu = make("pause_menu", canvas, false);

        GameObject sounds = make("sounds", null);
        sound_play play = sounds.AddComponent<sound_play>();
        play.coin = sound("coin_sound", sounds, 0.5f);
        play.button = sound("button_sound", sounds, 0.2f);
        play.background = sound("music", sounds, 60f);
        play.background.loop = true;
        // playOnAwake starts this music when Frame's Awaken wakes the new scene, while the menu's
        // music in firstscene stays silent until Play is called.
        play.background.playOnAwake = true;

        add<AdViewScene>("ads", null);
    }

    static GameObject make(string name, GameObject parent, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        obj.SetActive(active);
        return obj;
    }

    static T add<T>(string name, GameObject parent) where T : Component, new()
    {
        return make(name, parent).AddComponent<T>();
    }

    static AudioSource sound(string name, GameObject parent, float seconds)
    {
        AudioSource source = add<AudioSource>(name, parent);
        source.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        return source;
    }

    /// <summary>
    /// A private [SerializeField] field, set as the scene file sets it.
    /// </summary>
    static void inspector(object script, string field, object value)
    {
        // With only the Instance and NonPublic flags, a public or misspelt field gives null, and
        // SetValue then throws a NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
