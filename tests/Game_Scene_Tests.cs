/*
 * Checks the game scene after a normal game has loaded: the flickering particles, walking,
 * running, falling and footsteps, mouse look, the pause menu with its sub-screens, and the way
 * back to the title. The constructor runs Start_Game after the base class has reset and started
 * the program, so each test begins in a live scene. Tests then steer input with axis, hold, key
 * and wait commands and read back positions, angles, shown screens and printed lines.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game_Scene_Tests : Game_Test
{
    public Game_Scene_Tests()
    {
        Start_Game();
    }

    [Fact]
    public void Particles_stop_for_7_to_18_seconds_then_play_for_a_moment()
    {
        ParticleSystem particles = Find<ParticleSystem>("Particles");
        Particle_Flick flick = Find<Particle_Flick>("Particles");
        Assert.False(particles.isPlaying);
        Assert.InRange(flick.timedelay, 7f, 18f);
        // The delay is read before this wait, so the run stops 0.2 s short of it; the next 0.3 s
        // goes 0.1 s past it and the particles play, with a fresh delay of 0.2 to 0.4 s that the
        // 0.45 s wait outlasts.
        Run("wait " + (flick.timedelay - 0.2f));
        Assert.False(particles.isPlaying);
        Run("wait 0.3");
        Assert.True(particles.isPlaying);
        Assert.InRange(flick.timedelay, 0.2f, 0.4f);
        Run("wait 0.45");
        Assert.False(particles.isPlaying);
    }

    [Fact]
    public void Player_walks_and_runs_along_its_facing_with_footsteps_and_falls_off_the_floor()
    {
        Transform player = Find("Player").transform;
        Vector3 start = player.position;
        // Mouse X of 54 held for one frame of about 1/60 s turns the player 90 degrees, so forward
        // then points along +x, which is why the walk is measured on x while z stays 0.
        Run("axis Mouse X 54", "wait 0.0167", "axis Mouse X 0");
        Assert.Equal(90f, player.rotation.eulerAngles.y, 2);

        // Two seconds of walking cover 1.6 units, 0.8 a second, and play two footsteps.
        Run("axis Vertical 1", "wait 2");
        Assert.Equal(1.6f, player.position.x - start.x, 3);
        Assert.Equal(0f, player.position.z - start.z, 3);
        Assert.Equal(2, Printed("Play: Player"));

        // One second of running adds 1.0 unit, from 1.6 to 2.6, and two more footsteps, with no
        // change in height.
        Run("axis Vertical 0", "wait 0.0167", "hold LeftShift", "axis Vertical 1", "wait 1");
        Assert.Equal(2.6f, player.position.x - start.x, 3);
        Assert.Equal(4, Printed("Play: Player"));
        Assert.Equal(start.y, player.position.y);

        // Past the floor's edge at x = 5 the player falls from rest, about 0.6 s after stepping off.
        Run("wait 2.5", "axis Vertical 0", "wait 0.5");
        Assert.InRange(start.y - player.position.y, 1.5f, 2f);
    }

    [Fact]
    public void Standing_still_starts_the_footstep_count_again()
    {
        // Two half-second walks split by one still frame total 1 s, yet play no footstep; 0.35 s
        // more of unbroken walking, 0.85 s in all, plays the first, so stopping clears the count.
        Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 0.0167", "axis Vertical 1", "wait 0.5");
        Assert.Equal(0, Printed("Play: Player"));
        Run("wait 0.35");
        Assert.Equal(1, Printed("Play: Player"));
    }

    [Fact]
    public void Mouse_look_turns_the_player_and_tilts_the_camera_within_90_degrees()
    {
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // Mouse X 0.6 for 1 s turns the player 60 degrees, and Mouse Y 0.3 tilts the camera 30
        // degrees up, to -30.
        Run("axis Mouse X 0.6", "axis Mouse Y 0.3", "wait 1");
        Assert.Equal(60f, Find("Player").transform.rotation.eulerAngles.y, 1);
        Assert.Equal(-30f, Find("Main_Camera").transform.localRotation.eulerAngles.x, 1);
        // Another second at Y 1 would reach -130 but stops at -90; three seconds at -1 would go
        // well past +90 and stop there.
        Run("axis Mouse Y 1", "wait 1");
        Assert.Equal(-90f, Find("Main_Camera").transform.localRotation.eulerAngles.x, 1);
        Run("axis Mouse Y -1", "wait 3");
        Assert.Equal(90f, Find("Main_Camera").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void Escape_pauses_and_resumes_and_first_closes_an_open_sub_screen()
    {
        Transform player = Find("Player").transform;
        // Vertical stays at 1 through the pause, so the player stands still only while paused and
        // walks on after the last Escape.
        Run("axis Vertical 1", "key Escape");
        Assert.True(Shown("Pause_Menu"));
        Assert.False(Find<Player_Movement>("Player").enabled || Find<Mouse_Controller>("Main_Camera").enabled);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Vector3 paused_at = player.position;
        Run("wait 1");
        Assert.Equal(paused_at, player.position);

        foreach ((string open, string close, string screen) in new[] { ("Displayoptions", "Exitoptions", "Options_Menu"), ("DisplayLoadGame", "ExitLoadGame", "Load_Game"),
            ("DisplaySavegameMsg", "ExitSavegameMsg", "Save_Game") })
        {
            Run("Pause_Menu_Manager." + open);
            Assert.True(Shown(screen) && !Shown("Pause_Menu"));
            Run("Pause_Menu_Manager." + close);
            Assert.True(!Shown(screen) && Shown("Pause_Menu"));
        }
        Run("Pause_Menu_Manager.Displayoptions", "Pause_Menu_Manager.DisplayAdvOptions", "Pause_Menu_Manager.DisplayCredits");
        Assert.True(Shown("Credits_Screen") && !Shown("Adv_Options_Menu"));
        // The three Escapes close Credits_Screen, Adv_Options_Menu and Options_Menu one at a time,
        // leaving the pause menu.
        Run("Pause_Menu_Manager.ExitCredits", "Pause_Menu_Manager.DisplayCredits", "key Escape", "key Escape", "key Escape");
        Assert.True(Shown("Pause_Menu") && !Shown("Options_Menu") && !Shown("Adv_Options_Menu") && !Shown("Credits_Screen"));
        Run("Pause_Menu_Manager.DisplayLoadGame", "key Escape");
        Assert.True(Shown("Pause_Menu") && !Shown("Load_Game"));

        Run("key Escape");
        Assert.False(Shown("Pause_Menu"));
        Assert.True(Find<Player_Movement>("Player").enabled && Find<Mouse_Controller>("Main_Camera").enabled);
        Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
        Run("wait 1");
        Assert.NotEqual(paused_at, player.position);
    }

    [Fact]
    public void Quit_to_title_asks_first_then_loads_scene_0_through_the_loading_screen()
    {
        Run("key Escape", "Pause_Menu_Manager.ExitToTitleScreen");
        Assert.True(Shown("Quit_To_Title_Msg") && !Shown("Pause_Menu"));
        Run("Pause_Menu_Manager.DoNotExitToTitleScreen");
        Assert.True(!Shown("Quit_To_Title_Msg") && Shown("Pause_Menu"));

        // At 4.5 s the bar is about half full; 4.6 s more, 9.1 s in all as in Start_Game, finishes
        // the load.
        Run("Pause_Menu_Manager.ExitToTitleScreen", "Pause_Menu_Manager.ActuallyExitToTitleScreen", "wait 4.5");
        Assert.True(Shown("loadingscreen") && !Shown("Quit_To_Title_Msg"));
        Assert.Equal(0.5f, Find<Slider>("Loading_Bar").value, 1);
        Assert.Matches("^Tip [1-9]$", Find<TMP_Text>("Tips_Box").text);
        Run("wait 4.6");
        Assert.Null(Find("Player"));
        Assert.True(Shown("Main_Menu"));
    }
}
