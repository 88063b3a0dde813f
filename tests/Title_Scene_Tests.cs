/*
 * Checks the title scene just after the program starts: its menus and Escape handling, settings
 * applied and stored across a restart, mouse sensitivity, link and quit buttons, difficulty
 * screens, starting a game through the loading screen with its tips and spinner, the creature's
 * jumps and the flickering light. Several tests go on into the game scene with Start_Game to check
 * that the pause menu reads and writes the same stored settings.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Title_Scene_Tests : Game_Test
{
    [Fact]
    public void Title_screens_open_from_their_buttons_and_close_with_back_buttons_and_Escape()
    {
        foreach ((string open, string close, string screen) in new[] { ("DisplayNewGame", "ExitNewGame", "New_Game"), ("DisplayLoadGame", "ExitLoadGame", "Load_Game"),
            ("Displayoptions", "Exitoptions", "Options_Menu"), ("DisplayServerBrowser", "ExitServerBrowser", "Server_Browser") })
        {
            Run("Tite_Menu_Manager." + open);
            Assert.True(Shown(screen) && !Shown("Main_Menu"));
            Run("Tite_Menu_Manager." + close);
            Assert.True(!Shown(screen) && Shown("Main_Menu"));
            // Escape right after opening a screen closes it just as its back button does.
            Run("Tite_Menu_Manager." + open, "key Escape");
            Assert.True(!Shown(screen) && Shown("Main_Menu"));
        }

        Run("Tite_Menu_Manager.Displayoptions", "Tite_Menu_Manager.DisplayAdvOptions", "Tite_Menu_Manager.DisplayCredits");
        Assert.True(Shown("Credits_Screen") && !Shown("Adv_Options_Menu") && !Shown("Options_Menu"));
        Run("Tite_Menu_Manager.ExitCredits", "Tite_Menu_Manager.ExitAdvOptions");
        Assert.True(Shown("Options_Menu") && !Shown("Adv_Options_Menu") && !Shown("Credits_Screen"));
        // Escape from the credits returns to Adv_Options_Menu, not straight to Options_Menu.
        Run("Tite_Menu_Manager.DisplayAdvOptions", "Tite_Menu_Manager.DisplayCredits", "key Escape");
        Assert.True(Shown("Adv_Options_Menu") && !Shown("Credits_Screen"));
        Run("key Escape", "key Escape");
        Assert.True(Shown("Main_Menu") && !Shown("Options_Menu") && !Shown("Adv_Options_Menu"));

        // One press closes one screen, Options_Menu before New_Game.
        Run("Tite_Menu_Manager.DisplayNewGame", "Tite_Menu_Manager.Displayoptions", "key Escape");
        Assert.True(!Shown("Options_Menu") && Shown("New_Game"));
        Run("key Escape");
        Assert.True(!Shown("New_Game") && Shown("Main_Menu"));
    }

    [Fact]
    public void Title_settings_are_applied_stored_and_shown_again_when_the_program_restarts()
    {
        TMP_Dropdown resolutions = Find<TMP_Dropdown>("Resolution_Dropdown");
        Assert.Equal(new[] { "1280 x 720", "1600 x 900", "1920 x 1080", "2560 x 1440" }, resolutions.options);
        // Index 2 matches Screen's size with nothing stored, 1920 x 1080.
        Assert.Equal(2, resolutions.value);

        Run("Tite_Menu_Manager.Quality_Dropdown 3", "Tite_Menu_Manager.Vsync 1", "Tite_Menu_Manager.fullscreen false", "Tite_Menu_Manager.Volume_Slider_Music -20",
            "Tite_Menu_Manager.Volume_Slider_SFX -10", "Tite_Menu_Manager.Post_Processing_Toggle true", "Tite_Menu_Manager.SetResolution 1");
        // Controls are not checked here, only applied and stored values; SetResolution 1 picks the
        // second entry, 1600 x 900.
        Assert_Settings(3, 1, false, -20f, -10f, true, false);
        Assert.Equal((1600, 900), (Screen.width, Screen.height));
        // These two changes come after the check, so the restart below can only show them by
        // reading them back from the stored file.
        Run("Tite_Menu_Manager.fullscreen true", "Tite_Menu_Manager.Post_Processing_Toggle false");

        // Scenes.Start runs again without the constructor's DeleteAll, so the stored file stays
        // and the new scene loads its settings, now onto the controls as well.
        Scenes.Start();
        Assert_Settings(3, 1, true, -20f, -10f, false, true);
        Assert.Equal(1, Find<TMP_Dropdown>("Resolution_Dropdown").value);

        // A vsync index past 2 is stored and leaves the count as it is.
        Run("Tite_Menu_Manager.Vsync 5");
        Assert.Equal((1, 5), (QualitySettings.vSyncCount, PlayerPrefs.GetInt("Vsync")));
    }

    [Fact]
    public void Pause_menu_shows_the_stored_settings_and_applies_and_stores_its_own()
    {
        Run("Tite_Menu_Manager.Quality_Dropdown 4", "Tite_Menu_Manager.Vsync 2", "Tite_Menu_Manager.fullscreen true", "Tite_Menu_Manager.Volume_Slider_Music -30",
            "Tite_Menu_Manager.Volume_Slider_SFX -5", "Tite_Menu_Manager.Post_Processing_Toggle true");
        // The values set on the title menu are stored, so the game scene's pause menu controls
        // must show them after the load.
        Start_Game();
        Assert_Settings(4, 2, true, -30f, -5f, true, true);

        // SetResolution 0 picks the first entry, 1280 x 720.
        Run("key Escape", "Pause_Menu_Manager.Quality_Dropdown 1", "Pause_Menu_Manager.Vsync 0", "Pause_Menu_Manager.fullscreen false", "Pause_Menu_Manager.Volume_Slider_Music -12",
            "Pause_Menu_Manager.Volume_Slider_SFX -3", "Pause_Menu_Manager.Post_Processing_Toggle false", "Pause_Menu_Manager.SetResolution 0");
        Assert_Settings(1, 0, false, -12f, -3f, false, false);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
    }

    [Fact]
    public void Mouse_sensitivity_is_stored_by_either_menu_and_used_by_mouse_look()
    {
        Run("Tite_Menu_Manager.Mouse_Sensitivity_Slider 50");
        Start_Game();
        // With sensitivity 50, Mouse X 0.6 held 1 s turns 30 degrees, 0.6 x 50 x 1, half the 60
        // degrees the scene tests see with nothing stored.
        Run("axis Mouse X 0.6", "wait 1");
        Assert.Equal(30f, Find("Player").transform.rotation.eulerAngles.y, 1);

        // At 100 the next second adds 60 degrees, making 90; the second Escape leaves the pause so
        // mouse look runs again.
        Run("key Escape", "Pause_Menu_Manager.Mouse_Sensitivity_Slider 100", "key Escape", "wait 1");
        Assert.Equal(90f, Find("Player").transform.rotation.eulerAngles.y, 0);
        Assert.Equal(100f, PlayerPrefs.GetFloat("Mouse_Sensitivity"));

        Run("Pause_Menu_Manager.Reset_Mouse_Sens");
        Assert.Equal(3f, PlayerPrefs.GetFloat("Mouse_Sensitivity"));
    }

    [Fact]
    public void Link_buttons_of_either_menu_open_their_addresses()
    {
        string[] links = { "openDCGgamestrellopage", "openDCGgamesyoutubechannel", "openDCGgamestwitter", "openDCGgamesdiscordserver" };
        Run(links.Select(link => "Tite_Menu_Manager." + link).ToArray());
        Start_Game();
        Run(links.Select(link => "Pause_Menu_Manager." + link).ToArray());
        // Four title buttons and four pause buttons give eight printed lines.
        Assert.Equal(8, Printed("OpenURL: https://"));
    }

    [Theory]
    [InlineData("Tite_Menu_Manager")]
    [InlineData("Pause_Menu_Manager")]
    public void Quit_button_ends_the_program(string menu)
    {
        if (menu == "Pause_Menu_Manager") Start_Game();
        Run(menu + ".Quit_Game");
        Assert.True(Engine.Quitting);
        Assert.Equal(1, Printed("Application.Quit"));
    }

    [Fact]
    public void Each_difficulty_button_shows_its_own_screen_only()
    {
        string[] buttons = { "Easy", "Normal", "Hard", "Hell", "Nut", "TAS" };
        string[] screens = { "Easy_Screen", "Normal_Screen", "Hard_Screen", "Hell_Screen", "Nut_Screen", "Twice_Screen" };
        Run("Tite_Menu_Manager.DisplayNewGame");
        for (int i = 0; i < buttons.Length; i++)
        {
            Run("New_Game_Menu_Manager." + buttons[i] + "_Button_Press");
            // screens.Where(Shown) lists every shown screen, so each press must hide the previous
            // button's screen; TAS pairs with Twice_Screen.
            Assert.Equal(new[] { screens[i] }, screens.Where(Shown));
        }
    }

    [Fact]
    public void New_game_with_a_name_shows_the_loading_screen_fills_the_bar_and_loads_scene_1()
    {
        // The name field is set with no name, so no load starts and Gamemode_Select is still up 10
        // s later.
        Run("Tite_Menu_Manager.DisplayNewGame", "GameInitializer.Input_Field_Game_Name", "GameInitializer.Initialize_Easy_Game", "wait 10");
        Assert.True(!Shown("Loading_Screen") && Shown("Gamemode_Select"));

        Run("GameInitializer.Input_Field_Game_Name Night_Shift", "GameInitializer.Initialize_TAS_Game", "wait 4.5");
        Assert.True(Shown("Loading_Screen") && !Shown("Gamemode_Select"));
        Assert.Equal(0.5f, Find<Slider>("Loading_Bar").value, 1);
        Run("wait 4.6");
        Assert.Null(Find("Tite_Menu_Manager"));
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void Loading_screen_shows_a_tip_picked_anew_every_5_seconds()
    {
        TMP_Text tips = Find<TMP_Text>("Tips_Box");
        Run("wait 6");
        Assert.Equal("", tips.text);

        Run("GameInitializer.Input_Field_Game_Name Night_Shift", "GameInitializer.Initialize_Hell_Game", "wait 0.1");
        string first = tips.text;
        // The first tip appears within 0.1 s of the load; at 4.9 s it is unchanged, and by 5.2 s a
        // different one has replaced it.
        Run("wait 4.8");
        Assert.Equal(first, tips.text);
        Run("wait 0.3");
        Assert.Matches("^Tip [1-9]$", tips.text);
        Assert.NotEqual(first, tips.text);
    }

    [Fact]
    public void Spinner_steps_through_its_sprites_every_6_frames_and_loops()
    {
        Run("GameInitializer.Input_Field_Game_Name Night_Shift", "GameInitializer.Initialize_Nut_Game");
        List<string> shown = new List<string>();
        // Frame index k, counted from 0, shows sprite (k + 1) / 6: index 4 is still blank, 5 shows
        // Spinner_1, 11 Spinner_2, 47 Spinner_8, and 53, the ninth step, wraps back to Spinner_1
        // after eight sprites of 6 frames each.
        for (int frame = 0; frame < 54; frame++)
        {
            Engine.Frame();
            shown.Add(Find<Image>("Spinner").sprite?.name);
        }
        Assert.Equal(new[] { null, "Spinner_1", "Spinner_2", "Spinner_8", "Spinner_1" }, new[] { shown[4], shown[5], shown[11], shown[47], shown[53] });
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Spinner_without_loop_stops_at_its_last_sprite_or_goes(bool destroyOnEnd)
    {
        Sprite_Animator spinner = Find<Sprite_Animator>("Spinner");
        // Both fields are set before the load begins, so the animation runs with them from its
        // first frame.
        spinner.loop = false;
        spinner.destroyOnEnd = destroyOnEnd;
        Run("GameInitializer.Input_Field_Game_Name Night_Shift", "GameInitializer.Initialize_Nut_Game", "wait 2");
        if (destroyOnEnd) Assert.Null(Find("Spinner"));
        else Assert.Equal("Spinner_8", Find<Image>("Spinner").sprite.name);
    }

    [Fact]
    public void Creature_jumps_to_a_spot_with_a_rattle_then_waits_8_to_20_seconds()
    {
        Vector3[] spots = Enumerable.Range(1, 4).Select(i => Find("Spot" + i).transform.position).ToArray();
        SCP_173_Title_Movement creature = Find<SCP_173_Title_Movement>("SCP_173_Title_Movement");
        Assert.Contains(Find("SCP173").transform.position, spots);
        Assert.Equal(1, Printed("Play: Rattle"));
        // The first jump and rattle happen while the scene starts, before the test body; stopping
        // 0.1 s short of the delay brings no second rattle.
        Assert.InRange(creature.timedelay, 8f, 20f);

        Run("wait " + (creature.timedelay - 0.1f));
        Assert.Equal(1, Printed("Play: Rattle"));
    }

    [Fact]
    public void Light_goes_off_and_on_at_short_random_intervals()
    {
        Light light = Find<Light>("Light");
        Assert.False(light.enabled);
        int switches = 0, longest = 0, unchanged = 0;
        // Steps frames until Time.time reaches 3 s; was holds the light's state from the frame
        // before, so switches counts changes, unchanged counts frames since the last change, and
        // longest keeps its largest value.
        for (bool was = false; Time.time < 3f; Engine.Frame())
        {
            unchanged = light.enabled == was ? unchanged + 1 : 0;
            switches += light.enabled == was ? 0 : 1;
            longest = System.Math.Max(longest, unchanged);
            was = light.enabled;
        }
        // Expects 8 to 30 switches in 3 s and no run of more than 25 unchanged frames.
        Assert.InRange(switches, 8, 30);
        Assert.InRange(longest, 1, 25);
    }
}
