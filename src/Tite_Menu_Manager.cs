using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; // important for scene managing
using TMPro;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Events;
using UnityEngine.Audio;

/// <summary>
/// Switches title screens by activating and deactivating their objects, and applies settings while
/// storing them in PlayerPrefs for Player_Prefs_Load to read back.
/// </summary>
public class Tite_Menu_Manager : MonoBehaviour
{
    
    public GameObject Main_Menu;
    public GameObject Options_Menu;
    public GameObject Adv_Options_Menu;
    public GameObject Server_Browser;
    public GameObject New_Game;
    public GameObject Load_Game;
    public GameObject loadingscreen;
    public GameObject Credits_Screen;
    public Camera Main_Camera;

    //Mixers
    public AudioMixer Mixer_Music;
    public AudioMixer Mixer_SFX;

    //dropdowns & sliders
    public TMP_Dropdown Graphics_Drop_Down;
    public TMP_Dropdown Vsync_Dropdown;
    public TMP_Dropdown Resolution_Dropdown;
    public Toggle Fullscreen;
    public Toggle Post_Processing;
    public Slider Volumeslidermusic;
    public Slider Volumeslidersfx;

    //prefs
    private bool isFullscreened_prefsload;

    public bool isGamecompleted;

    Resolution[] resolutions;

    //awake(Awake called before the first frame update)(for when game objects are enabled when it's not visible on screen)
    private void Awake()
    {
        //job is to load data saved in playerprefs
        Player_Prefs_Load();
        //gets resolutions
        resolutions = Screen.resolutions;
    }
    //start function called before the first frame update(for when game objects are enabled when visible on screen))
    void Start()
    {
        Resolution_Dropdown.ClearOptions(); //clears options

        List<string> options = new List<string>(); //creates a list for the resolutions
        int currentResolutionIndex = 0;

        for (int i = 0; i < resolutions.Length; i++) //loop through all resolutions
        {
            // Options are added in the same order as resolutions, so a dropdown index is also an
            // index into that array for SetResolution.
            string option = resolutions[i].width.ToString() + " x " + resolutions[i].height.ToString();
            options.Add(option);

            //takes the current resolution and puts it in
            if (resolutions[i].width == Screen.width && resolutions[i].height == Screen.height) // checks height and width
            {
                // Several modes can share a size at different refresh rates, so the last match
                // wins; with no match the first entry stays selected.
                currentResolutionIndex = i;
            }
        }
        //adds resolutions to the tmp drop down
        Resolution_Dropdown.AddOptions(options);
        // Unlike the SetValueWithoutNotify calls used for the other controls, assigning value
        // raises the dropdown's change event when the index differs.
        Resolution_Dropdown.value = currentResolutionIndex;
        //updates  how it looks in the dropdown
        Resolution_Dropdown.RefreshShownValue();
    }
    //loads the prefs the player has entered to the game
    void Player_Prefs_Load()
    {
        // stores and data then applies the load onto it
        int loadqualitysetting = PlayerPrefs.GetInt("Graphics_Quality"); // seting the quality option to be the same as the saved one
        // Keys never saved read as 0, so a first run gets quality level 0, vsync count 0, volumes
        // of 0, windowed on the toggle and post processing off.
        QualitySettings.SetQualityLevel(loadqualitysetting); // applies the setting
        //vsync
        int loadvsyncsettingindex = PlayerPrefs.GetInt("Vsync"); // seting the vsync option to be the same as the saved one
        QualitySettings.vSyncCount = loadvsyncsettingindex; // applies the setting
        //fullscreen
        int loadfullscreen = PlayerPrefs.GetInt("Fullscreen");

        // Values other than 0 or 1 leave the field at its default of false.
        if (loadfullscreen == 0)
        {
            isFullscreened_prefsload = false;
        }
        else if(loadfullscreen == 1)
        {
            isFullscreened_prefsload = true;
        }
        //volume mixers music
        float loadvolumemusic = PlayerPrefs.GetFloat("Volumeprefmusic");
        // The stored value goes to the mixer unchanged, so the slider range must be in the exposed
        // parameter's units.
        Mixer_Music.SetFloat("volumemusic", loadvolumemusic);
        //volume mixers  sfx
        float loadvolumesfx = PlayerPrefs.GetFloat("Volumeprefsfx");
        Mixer_SFX.SetFloat("volumesfx", loadvolumesfx);

        //POST PROCESSING
        int loadpostprocessing = PlayerPrefs.GetInt("Postprocessing");

        // Values other than 0 or 1 leave both camera components as they are; both must exist on
        // Main_Camera or GetComponent returns null.
        if (loadpostprocessing == 0)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = false;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = false;
        }
        else if (loadpostprocessing == 1)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = true;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = true;
        }

        //slider setting
        Volumeslidermusic.SetValueWithoutNotify(PlayerPrefs.GetFloat("Volumeprefmusic"));
        Volumeslidersfx.SetValueWithoutNotify(PlayerPrefs.GetFloat("Volumeprefsfx"));

        //dropdown menu setting
        Graphics_Drop_Down.SetValueWithoutNotify(PlayerPrefs.GetInt("Graphics_Quality"));
        Vsync_Dropdown.SetValueWithoutNotify(PlayerPrefs.GetInt("Vsync"));

        // toggle value setting
        Fullscreen.SetIsOnWithoutNotify(isFullscreened_prefsload);
        Post_Processing.SetIsOnWithoutNotify(loadpostprocessing == 1);
    }
    public static void Quit_Game()
    {
        // Application.Quit does nothing in the editor, so the log is the only visible result
        // there.
        Application.Quit();
        Debug.Log("Quitting!");

    }
    public void DisplayNewGame()
    {
        //activate new game
        New_Game.SetActive(true);

        Main_Menu.SetActive(false);
    }
    public void ExitNewGame()
    {
        //deactivate new game
        New_Game.SetActive(false);
        //activate the main screen
        Main_Menu.SetActive(true);
    }
    public void DisplayLoadGame()
    {
        Main_Menu.SetActive(false);
        Load_Game.SetActive(true);
    }
    public void ExitLoadGame()
    {
        Main_Menu.SetActive(true);
        Load_Game.SetActive(false);
    }
    public void DisplaySavedGames()
    {

    }
    public void Displayoptions()
    {
        Options_Menu.SetActive(true);
        Main_Menu.SetActive(false);
    }
    public void Exitoptions()
    {
        Options_Menu.SetActive(false);
        Main_Menu.SetActive(true);
    }

    public void ExitAdvOptions()
    {
        Options_Menu.SetActive(true);
        Adv_Options_Menu.SetActive(false);
    }
    public void DisplayAdvOptions()
    {
        Options_Menu.SetActive(false);
        Adv_Options_Menu.SetActive(true);
    }

    public void DisplayServerBrowser()
    {
        Server_Browser.SetActive(true);
        Main_Menu.SetActive(false);
    }
    public void ExitServerBrowser()
    {
        Server_Browser.SetActive(false);
        Main_Menu.SetActive(true);
    }
    public void DisplayCredits()
    {
        // Credits are opened from the advanced options screen, so closing them returns there.
        Adv_Options_Menu.SetActive(false);
        Credits_Screen.SetActive(true);
    }
    public void ExitCredits()
    {
        Adv_Options_Menu.SetActive(true);
        Credits_Screen.SetActive(false);
    }

    //links

    public void openDCGgamestrellopage()
    {
        Application.OpenURL("https://trello.example/b/board/studio-board");
    }
    public void openDCGgamesyoutubechannel()
    {
        Application.OpenURL("https://youtube.example/channel/studio-channel");
    }
    public void openDCGgamestwitter()
    {
        Application.OpenURL("https://twitter.example/studio-account");
    }
    public void openDCGgamesdiscordserver()
    {
        Application.OpenURL("https://discord.example/studio-invite");
    }

    //graphics

    public void Quality_Dropdown(int qualityindex)
    {
        // The dropdown index is used as the quality level, so its entries must follow the
        // project's quality level order.
        QualitySettings.SetQualityLevel(qualityindex);

        PlayerPrefs.SetInt("Graphics_Quality", qualityindex);// remembers the setting the player previously set when they restart the game
    }

    //toggle
    public void Post_Processing_Toggle(bool postprocessingenabled)
    {
        if (postprocessingenabled)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = true;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = true;

            PlayerPrefs.SetInt("Postprocessing",1);

            Debug.Log("Post Processing Enabled...");
        }
        else if(!postprocessingenabled)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = false;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = false;

            PlayerPrefs.SetInt("Postprocessing", 0);

            Debug.Log("Post Processing Disabled...");
        }
    }

    public void SetResolution (int resolutionindex)
    {
        //setting resolution
        Resolution resolution = resolutions[resolutionindex];
        // Keeps the current fullscreen state, so only the size changes here.
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);

    }
    /// <summary>
    /// The index maps straight to vSyncCount; an index outside 0 to 2 is still stored but leaves
    /// the current count unchanged.
    /// </summary>
    public void Vsync(int vsyncindex)
    {
        //vsync
        if(vsyncindex == 0)
        {
            QualitySettings.vSyncCount = 0;
        }
        else if (vsyncindex == 1)
        {
            QualitySettings.vSyncCount = 1;
        }
        else if(vsyncindex == 2)
        {
            QualitySettings.vSyncCount = 2;
        }
        PlayerPrefs.SetInt("Vsync",vsyncindex);// remembers the setting the player previously set when they restart the game
    }

    //volume
    public void Volume_Slider_Music(float VolumeSliderMusic)
    {
        Mixer_Music.SetFloat("volumemusic", VolumeSliderMusic);
        PlayerPrefs.SetFloat("Volumeprefmusic", VolumeSliderMusic);
    }
    
    // sfx
   public void Volume_Slider_SFX(float VolumeSliderSFX)
    {
        Mixer_SFX.SetFloat("volumesfx", VolumeSliderSFX);
        PlayerPrefs.SetFloat("Volumeprefsfx", VolumeSliderSFX);
    }
    
    //mouse sensitivity
    public void Mouse_Sensitivity_Slider(float Mouse_Sens)
    {
        PlayerPrefs.SetFloat("Mouse_Sensitivity", Mouse_Sens);
    }
    public void Reset_Mouse_Sens()
    {
        // Only stores the default value; nothing here applies it.
        PlayerPrefs.SetFloat("Mouse_Sensitivity", 3f);
    }
    //fullscreen
    public void fullscreen(bool isfullscreen)
    {
        Screen.fullScreen = isfullscreen;
        //check if it is ful;lscreen, false == windowed, true == fullscreen
        if(!isfullscreen)
        {
            //if its false then its not in fulscreen
            Debug.Log("Windowed Mode");

            PlayerPrefs.SetInt("Fullscreen", 0);
        }
        else
        {
            //if its true then its in fullscreen
            Debug.Log("Fullscreen Mode");
            PlayerPrefs.SetInt("Fullscreen", 1);
        }

    }
    //key binds
    //update (Update called before every frame update):used for updating data (input etc)
    void Update()
    {

        // Only the first matching branch runs, so one Escape press closes one screen, tested in
        // this order.
        if (Input.GetKeyDown(KeyCode.Escape) && Options_Menu.activeInHierarchy)
        {
            Exitoptions();
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && New_Game.activeInHierarchy)
        {
            ExitNewGame();
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && Load_Game.activeInHierarchy)
        {
            ExitLoadGame();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Adv_Options_Menu.activeInHierarchy)
        {
            ExitAdvOptions();
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && Server_Browser.activeInHierarchy)
        {
            ExitServerBrowser();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Credits_Screen.activeInHierarchy)
        {
            ExitCredits();
        }
    }
}
