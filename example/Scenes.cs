// The engine's part, and no more: the build's scene list, each scene built in code from the real
// scripts, with GameObjects named as the scripts' fields name them and every public field set as the
// editor would. Missing art is a blank placeholder sprite.
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public static class Scenes
{
    // The mixers are assets, shared by both scenes.
    public static AudioMixer Mixer_Music, Mixer_SFX;

    /// <summary>
    /// Starts the program as the engine does: scene 0, then its first frame.
    /// </summary>
    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Mixer_Music = new AudioMixer("Mixer_Music");
        Mixer_SFX = new AudioMixer("Mixer_SFX");
        Engine.Start(Title_Scene, Game_Scene);
        Engine.Frame();
    }

    static void Title_Scene()
    {
        Make_Camera(null);
        Make("Main_Menu");
        Make_Screens("Server_Browser", "Load_Game", "Credits_Screen");
        Make_Options();
        GameObject gamemode_select = Make("Gamemode_Select", Make("New_Game", null, false));
        foreach (string screen in new[] { "Easy_Screen", "Normal_Screen", "Hard_Screen", "Hell_Screen", "Nut_Screen", "Twice_Screen" })
        {
            Make(screen, gamemode_select, false);
        }
        GameObject loading_screen = Make_Loading_Screen("Loading_Screen");
        Script<Tite_Menu_Manager>(Make("Tite_Menu_Manager")).loadingscreen = loading_screen;
        Script<New_Game_Menu_Manager>(Make("New_Game_Menu_Manager"));
        Script<GameInitializer>(Make("GameInitializer"));

        Make<AudioSource>("Rattle", Make("SCP173"));
        for (int i = 1; i <= 4; i++)
        {
            Transform spot = Make("Spot" + i).transform;
            spot.position = new Vector3(3f * i - 7.5f, 0f, 6f + i % 2);
            spot.rotation = Quaternion.Euler(0f, 200f - 10f * i, 0f);
        }
        Script<SCP_173_Title_Movement>(Make("SCP_173_Title_Movement"));
        Script<Light_Flicker>(Make<Light>("Light").gameObject);
    }

    static void Game_Scene()
    {
        // A floor 10 units square with its top at y = 0, around the player's start.
        BoxCollider floor = Make<BoxCollider>("Floor");
        floor.size = new Vector3(10f, 1f, 10f);
        floor.transform.position = new Vector3(0f, -0.5f, 0f);
        GameObject player = Make("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>();
        Script<FootstepsSystem>(player);
        Script<Player_Movement>(player);
        GameObject main_camera = Make_Camera(player);
        main_camera.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        Script<Mouse_Controller>(main_camera).playerBody = player.transform;

        Make_Screens("Pause_Menu", "Save_Game", "Load_Game", "Credits_Screen", "Quit_To_Title_Msg");
        Make_Options();
        Make_Loading_Screen("loadingscreen");
        Script<Pause_Menu_Manager>(Make("Pause_Menu_Manager"));
        Script<Light_Flicker>(Make<Light>("Light").gameObject);
        Script<Particle_Flick>(Make<ParticleSystem>("Particles").gameObject);
    }

    static GameObject Make_Camera(GameObject parent)
    {
        GameObject main_camera = Make("Main_Camera", parent);
        main_camera.AddComponent<Camera>();
        main_camera.AddComponent<PostProcessLayer>();
        main_camera.AddComponent<PostProcessVolume>();
        return main_camera;
    }

    static void Make_Screens(params string[] names)
    {
        foreach (string name in names) Make(name, null, false);
    }

    static void Make_Options()
    {
        GameObject options = Make("Options_Menu", null, false);
        Make<TMP_Dropdown>("Graphics_Drop_Down", options).options.AddRange(new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" });
        Make<TMP_Dropdown>("Vsync_Dropdown", options).options.AddRange(new[] { "Off", "Every V Blank", "Every Second V Blank" });
        Make<TMP_Dropdown>("Resolution_Dropdown", options);
        Make<Toggle>("Fullscreen", options);
        Make<Slider>("Volumeslidermusic", options);
        Make<Slider>("Volumeslidersfx", options);
        Make<Toggle>("Post_Processing", Make("Adv_Options_Menu", null, false));
    }

    static GameObject Make_Loading_Screen(string name)
    {
        GameObject screen = Make(name, null, false);
        Make<Slider>("Loading_Bar", screen);
        Make<TMP_Text>("Tips_Box", screen);
        Script<Loading_Screen_Tips>(screen).Tips = Enumerable.Range(1, 9).Select(i => "Tip " + i).ToArray();
        GameObject spinner = Make<Image>("Spinner", screen).gameObject;
        Script<Sprite_Animator>(spinner).sprites = Enumerable.Range(1, 8).Select(i => new Sprite { name = "Spinner_" + i }).ToArray();
        return screen;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Adds a script with its fields set as the editor does: an object or component field to the
    /// scene's object of that name (or this object's own component), a mixer to the mixer of that
    /// name, and a string to "".
    /// </summary>
    static T Script<T>(GameObject holder) where T : MonoBehaviour
    {
        T script = holder.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            GameObject named = Engine.Objects.FirstOrDefault(o => o.name == field.Name);
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, named);
            else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(script, (named ?? holder).GetComponent(field.FieldType));
            else if (field.FieldType == typeof(AudioMixer)) field.SetValue(script, field.Name == "Mixer_Music" ? Mixer_Music : Mixer_SFX);
            else if (field.FieldType == typeof(string)) field.SetValue(script, "");
        }
        return script;
    }
}
