/*
 * Drives the main menu through the shared harness: each test starts a fresh run on empty or seeded
 * saved data, sends taps, waits, slider moves and escapes, then checks shown objects, labels,
 * audio, saved preferences and printed output. Output checks count every occurrence of a text
 * since the run began, so expected counts add up across a test's steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_jobs
{
    [Fact]
    public void splash_hides_after_five_seconds_then_a_banner_is_asked_for()
    {
        // At 4.9 seconds the splash is still up and no banner has been asked for; the extra 0.1
        // brings the total to exactly 5, where the splash goes and the first request appears.
        game run = new game().Do("wait 4.9");
        Assert.True(run.shown("splash"));
        Assert.Equal(0, run.printed("banner ad"));
        run.Do("wait 0.1");
        Assert.False(run.shown("splash"));
        Assert.Equal(1, run.printed("banner ad"));
    }

    [Fact]
    public void later_menu_loads_skip_the_splash_and_ask_for_the_banner_at_start()
    {
        // The three requests come from the splash hiding after the wait, from loading the play
        // scene and from returning home, where the menu asks at once; only launch sets the splash
        // flag again.
        game run = new game().Do("wait 5", "tap main_ui_manager.play", "tap ui_manager.home");
        Assert.False(run.shown("splash"));
        Assert.Equal(3, run.printed("banner ad"));
    }

    [Fact]
    public void labels_show_saved_coins_and_best_score()
    {
        game run = new game(saved: () => { PlayerPrefs.SetInt("coin", 250); PlayerPrefs.SetInt("score", 40); });
        Assert.Equal("250", run.label("coin_label"));
        Assert.Equal("40", run.label("best_score_label"));
    }

    [Fact]
    public void play_loads_the_play_scene()
    {
        new game().Do("tap main_ui_manager.play");
        Assert.Equal("sc", Engine.scene);
    }

    [Fact]
    public void more_apps_and_rate_us_open_the_store_links()
    {
        game run = new game().Do("tap main_ui_manager.more_app", "tap main_ui_manager.rateus");
        Assert.Equal(1, run.printed("open url: https://play.google.com/store/apps/developer?id=Sample+Game+Studio"));
        Assert.Equal(1, run.printed("open url: https://play.google.com/store/apps/details?id=com.example.ballgame"));
    }

    [Fact]
    public void closing_settings_stops_the_preview_music()
    {
        game run = new game().Do("tap main_ui_manager.setting", "slide music_slider -20");
        Assert.True(run.playing("music"));
        run.Do("tap main_ui_manager.setting_close");
        Assert.False(run.shown("settings_panel"));
        Assert.False(run.playing("music"));
    }

    [Fact]
    public void volumes_preview_their_clip_and_come_back_on_the_next_launch()
    {
        // Moving the sound slider after the music one leaves only the coin sound playing, and
        // launch on the same data folder reads both saved floats back into the sliders.
        game run = new game().Do("tap main_ui_manager.setting", "slide music_slider -20", "slide sound_slider -10");
        Assert.True(run.playing("coin_sound"));
        Assert.False(run.playing("music"));
        Assert.Equal(-20f, PlayerPrefs.GetFloat("music"));
        Assert.Equal(-10f, PlayerPrefs.GetFloat("sound"));
        run.launch();
        run.Do("tap main_ui_manager.setting");
        Assert.Equal(-20f, GameObject.Find("music_slider").GetComponent<Slider>().value);
        Assert.Equal(-10f, GameObject.Find("sound_slider").GetComponent<Slider>().value);
    }

    [Fact]
    public void vibration_buttons_save_the_flag_both_ways_and_the_icons_follow()
    {
        // The on button stores 1 and shows the off icon without vibrating; the off button stores
        // 0, swaps the icons back and vibrates once, so the running count becomes 1.
        game run = new game().Do("tap main_ui_manager.virateon_button");
        Assert.Equal(1, PlayerPrefs.GetInt("vibration"));
        Assert.True(run.shown("vibrate_off_icon"));
        Assert.False(run.shown("vibrate_on_icon"));
        Assert.Equal(0, run.printed("vibrate"));
        run.Do("tap main_ui_manager.virateoff_button");
        Assert.Equal(0, PlayerPrefs.GetInt("vibration"));
        Assert.True(run.shown("vibrate_on_icon"));
        Assert.False(run.shown("vibrate_off_icon"));
        Assert.Equal(1, run.printed("vibrate"));
    }

    [Fact]
    public void share_app_sends_a_text_intent_with_the_name_and_the_store_link()
    {
        game run = new game().Do("tap main_ui_manager.share_app");
        Assert.Equal(1, run.printed("start activity with android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain) "
            + "putExtra(android.content.Intent.EXTRA_SUBJECT, Ball Game) "
            + "putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.ballgame)"));
    }

    [Fact]
    public void exit_button_quits()
    {
        new game().Do("tap main_ui_manager.exitgame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void escape_twice_within_one_and_a_half_seconds_quits()
    {
        // The second escape comes 1.4 seconds after the first, inside the 1.5-second window, so it
        // quits.
        game run = new game().Do("escape", "wait 1.4");
        Assert.False(Engine.quit);
        run.Do("escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void escape_clicks_once_and_a_second_escape_after_the_window_does_not_quit()
    {
        // The first escape plays the button click; waiting 1.6 seconds lets the window lapse, so
        // the next escape does not quit.
        game run = new game().Do("wait 1");
        Assert.False(run.playing("button_sound"));
        run.Do("escape");
        Assert.True(run.playing("button_sound"));
        run.Do("wait 1.6", "escape");
        Assert.False(Engine.quit);
    }
}
