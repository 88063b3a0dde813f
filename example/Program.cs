// The start: does the engine's part for the game's scripts, and no more. It builds the title scene
// (0) and the game scene (1) from the real scripts (Scenes.cs), runs the frames, and takes the
// player's keys, mouse and button presses as typed commands, one a line (see README.md).
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds the title scene and runs its first frame, then hands each line of standard input to
// Commands.Run until input ends or Engine.Quitting is set. Frames pass on key and wait commands,
// and a failing command prints an error while reading goes on.
Scenes.Start();
string line;
while (!Engine.Quitting && (line = System.Console.ReadLine()) != null)
{
    Commands.Run(line);
}

public static class Commands
{
    public static void Run(string line)
    {
        // Only the first space splits, so "axis Mouse X 0.5" gives the command "axis" and the
        // value "Mouse X 0.5"; a lone word leaves value null.
        string[] words = line.Trim().Split(' ', 2);
        string value = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            switch (words[0])
            {
                case "":
                    break;
                case "key":
                    // Press marks the key down and held, and this frame's Updates see it. Frame
                    // then clears down and the release ends it, so the key lasts one frame.
                    Input.Press(Key(value));
                    Engine.Frame();
                    Input.Release(Key(value));
                    break;
                case "hold":
                    Input.Press(Key(value));
                    break;
                case "release":
                    Input.Release(Key(value));
                    break;
                case "axis":
                    // The last space parts the axis name, which may hold spaces, from the number.
                    int split = value.LastIndexOf(' ');
                    Input.SetAxis(value.Substring(0, split), float.Parse(value.Substring(split + 1)));
                    break;
                case "wait":
                    // Rounded to frames of 1/60 second, so "wait 0.5" runs 30 frames.
                    Engine.Run(float.Parse(value));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Call(words[0], value);
                    break;
            }
        }
        catch (System.Exception error)
        {
            // A script's own exception arrives wrapped by reflection, so its inner message is
            // shown; a missing or bad value, such as "key" alone, lands here too.
            System.Console.WriteLine("error: " + (error is TargetInvocationException ? error.InnerException : error).Message);
        }
    }

    static KeyCode Key(string name) => System.Enum.Parse<KeyCode>(name);

    /// <summary>
    /// What a button, slider, dropdown, toggle or input field does: calls that public method of
    /// that script in the current scene.
    /// </summary>
    static void Call(string command, string value)
    {
        string[] names = command.Split('.');
        // Searches every object, inactive ones included, and takes the first script in creation
        // order whose class name matches.
        MonoBehaviour script = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == names[0]);
        // DeclaredOnly keeps inherited members such as StartCoroutine out of reach; an overloaded
        // name throws.
        MethodInfo method = script?.GetType().GetMethod(names.Last(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
        // Every parameter gets the same value: a string one gets the text or "", and any other
        // gets a conversion that throws on a missing or unparsable value.
        if (names.Length != 2) System.Console.WriteLine("unknown command: " + command);
        else if (script == null) System.Console.WriteLine("unknown script: " + names[0]);
        else if (method == null) System.Console.WriteLine("unknown method: " + command);
        else method.Invoke(script, method.GetParameters().Select(p => p.ParameterType == typeof(string) ? value ?? "" : System.Convert.ChangeType(value, p.ParameterType)).ToArray());
    }

    /// <summary>
    /// The scene as a player would see it, then the settings and the stored PlayerPrefs.
    /// </summary>
    static void Show()
    {
        // Objects print in creation order, with each hidden one and all under it left out.
        foreach (GameObject shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string text = shown.name;
            for (Transform parent = shown.transform.parent; parent != null; parent = parent.parent) text = "  " + text;
            Transform moved = shown.transform;
            // World placement is printed only for an object moved or turned from its parent.
            if (!moved.localPosition.Equals(Vector3.zero) || !moved.localRotation.Equals(Quaternion.identity))
            {
                text += " at " + moved.position + " turned " + moved.rotation.eulerAngles;
            }
            foreach (Component component in shown.GetComponents<Component>())
            {
                // Each component adds at most one item, from the first case it matches; the off
                // case comes last, so a disabled slider still shows its value.
                text += component switch
                {
                    Slider slider => " slider " + slider.value,
                    Toggle toggle => " toggle " + (toggle.isOn ? "on" : "off"),
                    TMP_Dropdown dropdown => " dropdown " + dropdown.value + " " + dropdown.options.ElementAtOrDefault(dropdown.value),
                    TMP_Text tip => " text \"" + tip.text + "\"",
                    Image image => " sprite " + image.sprite?.name,
                    Light light => light.enabled ? " light on" : " light off",
                    ParticleSystem particles => particles.isPlaying ? " particles playing" : " particles stopped",
                    Behaviour behaviour when !behaviour.enabled => " " + behaviour.GetType().Name + " off",
                    _ => ""
                };
            }
            System.Console.WriteLine(text);
        }
        // A volume that no script has set reads as 0.
        Scenes.Mixer_Music.GetFloat("volumemusic", out float music);
        Scenes.Mixer_SFX.GetFloat("volumesfx", out float sfx);
        System.Console.WriteLine("quality " + QualitySettings.GetQualityLevel() + ", vSyncCount " + QualitySettings.vSyncCount
            + ", screen " + Screen.width + " x " + Screen.height + (Screen.fullScreen ? " fullscreen" : " windowed")
            + ", cursor " + Cursor.lockState + (Cursor.visible ? " visible" : " hidden") + ", volumemusic " + music + ", volumesfx " + sfx);
        System.Console.WriteLine("PlayerPrefs: " + (File.Exists(PlayerPrefs.path) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.path)) : ""));
    }
}
