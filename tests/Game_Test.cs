/*
 * Shared base for the test classes: the constructor clears stored settings, fixes the random seed,
 * captures console output and starts the scenes, in that order, before any test command runs. Run
 * passes each text command to Commands.Run, Find, Shown and Printed read back objects, visibility
 * and printed lines, and Assert_Settings checks one set of settings everywhere it should land.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh from the example's own scene list, with nothing stored, and
/// drives it with the start's commands.
/// </summary>
public abstract class Game_Test
{
    /// <summary>
    /// Gathers all console output since this test began, so Printed counts are cumulative over the
    /// whole test.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected Game_Test()
    {
        // Deleting the prefs file before Scenes.Start keeps settings stored by an earlier test
        // from being loaded; the fixed seed makes random delays and tip picks repeat from run to
        // run.
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        System.Console.SetOut(output);
        Scenes.Start();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    /// <summary>
    /// Names the game, picks the normal mode and waits 9.1 s, long enough for the loading screen to
    /// finish.
    /// </summary>
    protected static void Start_Game() => Run("GameInitializer.Input_Field_Game_Name Night_Shift", "GameInitializer.Initialize_Normal_Game", "wait 9.1");

    /// <summary>
    /// Gives null when no object has the name, so tests can check that an object was destroyed,
    /// whereas Find&lt;T&gt; and Shown then throw.
    /// </summary>
    protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
    protected static T Find<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected int Printed(string start) => output.ToString().Split('\n').Count(line => line.StartsWith(start));

    /// <summary>
    /// The settings applied and stored, and, where asked, shown on the menu's controls.
    /// </summary>
    protected static void Assert_Settings(int quality, int vsync, bool fullscreen, float music, float sfx, bool postprocessing, bool shown)
    {
        Assert.Equal(quality, QualitySettings.GetQualityLevel());
        Assert.Equal(vsync, QualitySettings.vSyncCount);
        Assert.Equal(fullscreen, Screen.fullScreen);
        Scenes.Mixer_Music.GetFloat("volumemusic", out float mixer_music);
        Scenes.Mixer_SFX.GetFloat("volumesfx", out float mixer_sfx);
        Assert.Equal((music, sfx), (mixer_music, mixer_sfx));
        Assert.Equal(postprocessing, Find<PostProcessLayer>("Main_Camera").enabled);
        Assert.Equal(postprocessing, Find<PostProcessVolume>("Main_Camera").enabled);
        // Booleans are stored as 1 or 0.
        Assert.Equal((quality, vsync, fullscreen ? 1 : 0, music, sfx, postprocessing ? 1 : 0),
            (PlayerPrefs.GetInt("Graphics_Quality"), PlayerPrefs.GetInt("Vsync"), PlayerPrefs.GetInt("Fullscreen"),
             PlayerPrefs.GetFloat("Volumeprefmusic"), PlayerPrefs.GetFloat("Volumeprefsfx"), PlayerPrefs.GetInt("Postprocessing")));
        if (!shown) return;
        Assert.Equal((quality, vsync, fullscreen, postprocessing), (Find<TMP_Dropdown>("Graphics_Drop_Down").value, Find<TMP_Dropdown>("Vsync_Dropdown").value, Find<Toggle>("Fullscreen").isOn, Find<Toggle>("Post_Processing").isOn));
        Assert.Equal((music, sfx), (Find<Slider>("Volumeslidermusic").value, Find<Slider>("Volumeslidersfx").value));
    }
}
