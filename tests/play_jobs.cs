/*
 * Starts each test in the play scene by tapping play on a fresh menu, then checks layout, game
 * over, pausing, the back key, sharing and banner requests through the scene, time scale, shown
 * menus and printed output. The crash helper keeps asking the game manager for new objects until
 * one carries a gameover component and reports a hit on it, so game-over tests do not depend on
 * what is laid out first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class play_jobs
{
    /// <summary>
    /// No wait is sent, so the splash never hides and any banner counted comes from loading the
    /// play scene.
    /// </summary>
    static game play(Action saved = null)
    {
        return new game(saved: saved).Do("tap main_ui_manager.play");
    }

    /// <summary>
    /// The ball hits the first obstacle laid out, laying out more until one is there.
    /// </summary>
    static game crash(game run)
    {
        while (UnityEngine.Object.FindObjectOfType<gameover>() == null)
        {
            run.Do("tap gamemanaget.create_one_U_createobject");
        }
        return run.Do("hit " + UnityEngine.Object.FindObjectOfType<gameover>().gameObject.name);
    }

    [Fact]
    public void world_lays_out_the_ball_five_different_platforms_and_five_objects()
    {
        game run = play();
        Assert.True(run.shown("BALLS-1(Clone)"));
        // Distinct names are taken over all objects, so five means five different platforms; the
        // later counts take only active objects, one more of each after the two taps.
        Assert.Equal(5, Engine.objects.Where(o => o.name.StartsWith("plateform")).Select(o => o.name).Distinct().Count());
        Assert.Equal(5, run.count("U_"));
        run.Do("tap gamemanaget.createplateform", "tap gamemanaget.create_one_U_createobject");
        Assert.Equal(6, run.count("plateform"));
        Assert.Equal(6, run.count("U_"));
    }

    [Fact]
    public void hitting_an_obstacle_stops_time_music_and_vibrates()
    {
        // A crash freezes time at scale 0, shows the game-over menu, stops the music and, with no
        // saved flag, vibrates once; a saved flag of 1 skips the vibration.
        game run = crash(play());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(run.shown("gameover_menu"));
        Assert.False(run.playing("music"));
        Assert.Equal(1, run.printed("vibrate"));
    }

    [Fact]
    public void no_vibration_at_game_over_when_it_is_off()
    {
        game run = crash(play(() => PlayerPrefs.SetInt("vibration", 1)));
        Assert.True(run.shown("gameover_menu"));
        Assert.Equal(0, run.printed("vibrate"));
    }

    [Fact]
    public void labels_show_saved_coins_the_runs_score_and_best_score()
    {
        // The score label shows the saved score_int value 12, and tapping Best_score writes the
        // text Best Score into both best-score labels.
        game run = crash(play(() => { PlayerPrefs.SetInt("coin", 300); PlayerPrefs.SetInt("score_int", 12); }));
        Assert.Equal("300", run.label("coin_label"));
        Assert.Equal("12", run.label("gameover_score_label"));
        run.Do("tap ui_manager.Best_score");
        Assert.Equal("Best Score", run.label("best_score_label"));
        Assert.Equal("Best Score", run.label("gameover_best_score_label"));
    }

    [Fact]
    public void pause_resume_restart_and_home()
    {
        // Closing the pause menu and tapping play both resume at scale 1; restart reloads the play
        // scene running and unpaused, and home returns to the menu.
        game run = play().Do("tap ui_manager.pause");
        Assert.True(run.shown("pause_menu"));
        Assert.Equal(0f, Time.timeScale);
        run.Do("tap ui_manager.pause_close");
        Assert.False(run.shown("pause_menu"));
        Assert.Equal(1f, Time.timeScale);
        run.Do("tap ui_manager.pause", "tap ui_manager.play");
        Assert.False(run.shown("pause_menu"));
        Assert.Equal(1f, Time.timeScale);
        run.Do("tap ui_manager.pause", "tap ui_manager.restart");
        Assert.Equal("sc", Engine.scene);
        Assert.False(run.shown("pause_menu"));
        Assert.Equal(1f, Time.timeScale);
        run.Do("tap ui_manager.home");
        Assert.Equal("firstscene", Engine.scene);
    }

    [Fact]
    public void back_key_while_playing_goes_to_the_menu()
    {
        play().Do("escape");
        Assert.Equal("firstscene", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void back_key_at_game_over_opens_the_pause_menu()
    {
        // Escape at game over stays in the play scene and opens the pause menu with time still
        // stopped, unlike escape while playing.
        game run = crash(play()).Do("escape");
        Assert.Equal("sc", Engine.scene);
        Assert.True(run.shown("pause_menu"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void share_saves_one_screenshot_at_a_time_and_hands_it_to_the_share_sheet()
    {
        // Afterwards the data folder must hold a single PNG, whose bytes 1 to 3 read PNG, and the
        // printed share text ends with that file's path.
        game run = play().Do("tap ui_manager.share_button; tap ui_manager.share_button");
        string screenshot = Assert.Single(Directory.GetFiles(run.data, "*.png"));
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(screenshot), 1, 3));
        Assert.Equal(1, run.printed("share sheet: subject \"I challenge you to beat my high score in Ball Game\""));
        Assert.Equal(1, run.printed("Get the Running Ball app from the link below. \nCheers\n\nhttps://play.google.com/store/apps/details?id=com.example.ballgame\", files " + screenshot));
    }

    [Fact]
    public void one_more_chance_plays_the_music_again()
    {
        game run = crash(play());
        run.Do("tap ui_manager.one_morechance");
        Assert.True(run.playing("music"));
    }

    [Fact]
    public void banners_are_asked_for_with_a_network_and_not_without()
    {
        Assert.Equal(1, play().printed("banner ad"));
        Assert.Equal(0, new game(offline: true).Do("wait 5", "tap main_ui_manager.play").printed("banner ad"));
    }
}
