/*
 * Runs the in-game pause menu and its settings pages. Awake applies the saved settings from
 * PlayerPrefs and fills the widgets without firing their callbacks. Each settings handler applies
 * its change at once and writes it back under the same key, so later loads read the same values.
 * The Escape key in Update closes whichever sub-page is open or toggles pausing, and leaving to
 * the title screen loads scene 0 behind a loading bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Audio;
[RequireComponent(typeof(AudioSource))]
public class Pause_Menu_Manager : MonoBehaviour
{
    public GameObject Pause_Menu, Options_Menu, Adv_Options_Menu, Save_Game, Load_Game, loadingscreen, Credits_Screen, Quit_To_Title_Msg;
    public GameObject Player;
    public Camera Main_Camera;

    public Slider Volumeslidermusic, Volumeslidersfx, Loading_Bar;

    public AudioMixer Mixer_Music, Mixer_SFX;

    public TMP_Dropdown Graphics_Drop_Down, Vsync_Dropdown, Resolution_Dropdown;

    public Toggle Fullscreen, Post_Processing;

    private bool isFullscreened_prefsload;

    public bool isGamecompleted;

    /// <summary>
    /// Filled from Screen.resolutions in Awake; SetResolution indexes into it, so the resolution
    /// dropdown must list entries in the same order.
    /// </summary>
    Resolution[] resolutions;

    void Awake()
    {
        Player_Prefs_Load();
        resolutions = Screen.resolutions;
    }

    private void Player_Prefs_Load()
    {
        //gets the saved preferences for quality and vsync
        int qualityindex = PlayerPrefs.GetInt("Graphics_Quality");
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run gets quality
        // level 0, vsync off, windowed mode and post-processing off.
        QualitySettings.SetQualityLevel(qualityindex);

        int vsyncCount = PlayerPrefs.GetInt("Vsync");
        QualitySettings.vSyncCount = vsyncCount;

        //checks if the game was saved as fullscreened or windowed
        int fullscreenpref = PlayerPrefs.GetInt("Fullscreen");

        // Saved values other than 0 or 1 leave the flag at false, so the toggle shows windowed.
        if(fullscreenpref == 0)
        {
            isFullscreened_prefsload = false;
        } else if(fullscreenpref == 1)
        {
            isFullscreened_prefsload = true;
        }

        //get the saved preferences
        float Volumemusic = PlayerPrefs.GetFloat("Volumeprefmusic");
        float Volumesfx = PlayerPrefs.GetFloat("Volumeprefsfx");
        // These exposed parameter names must match the ones written by Volume_Slider_Music and
        // Volume_Slider_SFX, since both paths set the same mixer values.
        Mixer_Music.SetFloat("volumemusic", Volumemusic);
        Mixer_SFX.SetFloat("volumesfx", Volumesfx);

        int enablepostprocessing = PlayerPrefs.GetInt("Postprocessing");

        // The layer and the volume on the main camera are switched together. A stored value other
        // than 0 or 1 leaves both as they are in the scene, while the toggle below shows off.
        if(enablepostprocessing == 0)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = false;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = false;
        } else if(enablepostprocessing == 1)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = true;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = true;
        }


        //set slider and dropdown and toggle values to the ones that were saved in the file
        Volumeslidermusic.SetValueWithoutNotify(PlayerPrefs.GetFloat("Volumeprefmusic"));
        Volumeslidersfx.SetValueWithoutNotify(PlayerPrefs.GetFloat("Volumeprefsfx"));

        Graphics_Drop_Down.SetValueWithoutNotify(PlayerPrefs.GetInt("Graphics_Quality"));
        Vsync_Dropdown.SetValueWithoutNotify(PlayerPrefs.GetInt("Vsync"));
        Fullscreen.SetIsOnWithoutNotify(isFullscreened_prefsload);
        Post_Processing.SetIsOnWithoutNotify(enablepostprocessing == 1);
    }

    public static void Quit_Game()
    {
        Application.Quit();
        Debug.Log("Quitting!");
    }
    /// <summary>
    /// Each Display and Exit pair hides one page and shows its parent or child. Options, Load Game,
    /// Save Game and the quit prompt sit under the pause menu, advanced options sit under Options,
    /// and credits sit under advanced options. Escape handling in Update follows this same tree.
    /// </summary>
    public void DisplayLoadGame()
    {
        Pause_Menu.SetActive(false);
        Load_Game.SetActive(true);
    }

    public void ExitLoadGame()
    {
        Pause_Menu.SetActive(true);
        Load_Game.SetActive(false);
    }

    public void DisplaySavedGames()
    {
    }

    public void Displayoptions()
    {
        Options_Menu.SetActive(true);
        Pause_Menu.SetActive(false);
    }

    public void DisplaySavegameMsg()
    {
        Save_Game.SetActive(true);
        Pause_Menu.SetActive(false);
    }

    public void ExitSavegameMsg()
    {
        Save_Game.SetActive(false);
        Pause_Menu.SetActive(true);
    }

    public void Exitoptions()
    {
        Options_Menu.SetActive(false);
        Pause_Menu.SetActive(true);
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

    public void DisplayCredits()
    {
        Adv_Options_Menu.SetActive(false);
        Credits_Screen.SetActive(true);
    }

    public void ExitCredits()
    {
        Adv_Options_Menu.SetActive(true);
        Credits_Screen.SetActive(false);
    }

    public void ExitToTitleScreen()
    {
        Pause_Menu.SetActive(false);
        Quit_To_Title_Msg.SetActive(true);
    }

    /// <summary>
    /// Goes through Levelloader with index 0, and the loader hides the confirmation message as the
    /// load starts.
    /// </summary>
    public void ActuallyExitToTitleScreen()
    {
        Levelloader(0);
    }

    public void DoNotExitToTitleScreen()
    {
        Quit_To_Title_Msg.SetActive(false);
        Pause_Menu.SetActive(true);
    }

    /// <summary>
    /// Disabling Player_Movement and Mouse_Controller stops their Update calls, so walking and
    /// looking halt while the menu is open. Resume re-enables both and locks and hides the cursor
    /// again.
    /// </summary>
    public void Pause()
    {
        Pause_Menu.SetActive(true);
        Player.GetComponent<Player_Movement>().enabled = false;
        Main_Camera.GetComponent<Mouse_Controller>().enabled = false;

        Cursor.lockState = CursorLockMode.None; //allows us to see the mouse cursor when paused
        Cursor.visible = true;
    }

    public void Resume()
    {
        Pause_Menu.SetActive(false);
        Player.GetComponent<Player_Movement>().enabled = true;
        Main_Camera.GetComponent<Mouse_Controller>().enabled = true;
       
        Cursor.lockState = CursorLockMode.Locked; //locks and hides the mouse cursor again when resuming
        Cursor.visible = false;
    }

    public void openDCGgamestrellopage() //opens a url that takes guest to trello page
    {
        Application.OpenURL("https://boards.example/project-board");
    }

    public void openDCGgamesyoutubechannel() //opens a url that takes guest to youtube channel
    {
        Application.OpenURL("https://videos.example/studio-channel");
    }

    public void openDCGgamestwitter() //opens a url that takes guest to twitter page
    {
        Application.OpenURL("https://social.example/studio");
    }

    public void openDCGgamesdiscordserver() //opens a url that takes guest to discord server
    {
        Application.OpenURL("https://chat.example/invite");
    }

    /// <summary>
    /// The index is used directly as a quality level, so the dropdown order must match the
    /// project's quality levels.
    /// </summary>
    public void Quality_Dropdown(int qualityindex) //sets the quality of visuals in the game with an index which is already pre assigned as 0 - 5
    {
        QualitySettings.SetQualityLevel(qualityindex);
        PlayerPrefs.SetInt("Graphics_Quality", qualityindex);
    }

    public void Post_Processing_Toggle(bool postprocessingenabled)
    {
        if(postprocessingenabled)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = true;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = true;
            PlayerPrefs.SetInt("Postprocessing", 1);
            Debug.Log("Post Processing Enabled...");
        } else if (!postprocessingenabled)
        {
            Main_Camera.GetComponent<PostProcessLayer>().enabled = false;
            Main_Camera.GetComponent<PostProcessVolume>().enabled = false;
            PlayerPrefs.SetInt("Postprocessing", 0);
            Debug.Log("Post Processing Disabled...");
        }

    }

    /// <summary>
    /// The index must lie within Screen.resolutions. The current fullscreen state is passed
    /// through, so changing the size keeps the window mode.
    /// </summary>
    public void SetResolution(int resolutionindex)
    {
        Resolution resolution = resolutions[resolutionindex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void Vsync(int vsyncindex) //can set the vsync count with an index for easy management
    {
        // Indexes 0, 1 and 2 map straight to vSyncCount. Any other index leaves vSyncCount
        // unchanged but is still saved, and Player_Prefs_Load then applies it directly as the
        // count on the next load.
        if(vsyncindex == 0)
        {
            QualitySettings.vSyncCount = 0;
        } else if (vsyncindex == 1)
        {
            QualitySettings.vSyncCount = 1; //this mean that 1 frame will be displayed per 1 v-blanks by the monitor( standard v-sync )
        }
        else if (vsyncindex == 2)
        {
            QualitySettings.vSyncCount = 2; //this mean that 1 frame will be displayed per 2 v-blanks by the monitor
        }

        PlayerPrefs.SetInt("Vsync", vsyncindex);
    }

    public void Volume_Slider_Music(float VolumeSliderMusic)
    {
        Mixer_Music.SetFloat("volumemusic", VolumeSliderMusic);
        PlayerPrefs.SetFloat("Volumeprefmusic", VolumeSliderMusic);//saves Music volume slider value
    }

    public void Volume_Slider_SFX(float VolumeSliderSFX)
    {
        Mixer_SFX.SetFloat("volumesfx", VolumeSliderSFX);
        PlayerPrefs.SetFloat("Volumeprefsfx", VolumeSliderSFX); //saves SFX volume slider value
    }

    public void Mouse_Sensitivity_Slider(float Mouse_Sens)
    {
        // Updates the live Mouse_Controller on the main camera as well as the saved value, so the
        // new sensitivity applies at once.
        Main_Camera.GetComponent<Mouse_Controller>().mouseSensitivity = Mouse_Sens;
        PlayerPrefs.SetFloat("Mouse_Sensitivity", Mouse_Sens); //saves mouse sensitivity slider value
    }

    public void Reset_Mouse_Sens()
    {
        // Only the saved value changes; Mouse_Controller reads it in its Start, so the live
        // sensitivity stays as it is until then.
        PlayerPrefs.SetFloat("Mouse_Sensitivity", 3);
    }

    public void fullscreen(bool isfullscreen)
    {
        Screen.fullScreen = isfullscreen;

        // Saved as 0 or 1, the two values Player_Prefs_Load turns back into the toggle state.
        if (isfullscreen == false)
        {
            Debug.Log("Windowed Mode");
            PlayerPrefs.SetInt("Fullscreen", 0);
        } else
        {
            Debug.Log("Fullscreen Mode");
            PlayerPrefs.SetInt("Fullscreen", 1);
        }
    }

    public void Levelloader(int sceneindex)
    {
        StartCoroutine(Loadasync(sceneindex));
        Debug.Log("Loading Scene of index " + sceneindex);
    }

    IEnumerator Loadasync(int sceneindex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneindex);
        loadingscreen.SetActive(true);
        Quit_To_Title_Msg.SetActive(false);
        while(!operation.isDone)
        {
            // Progress is divided by 0.9 because Unity holds it at 0.9 until activation. The loop
            // ends when the load completes.
            float loadingprogress = Mathf.Clamp01(operation.progress / 0.9f);
            Loading_Bar.value = loadingprogress;
            yield return null;
        }
        
    }

    /// <summary>
    /// Only one branch runs per Escape press, and the open sub-pages are checked before the pause
    /// menu itself. While Options is open the pause menu is inactive, so testing Pause_Menu first
    /// would call Pause instead of closing Options. Branches for new pages belong above the last
    /// two.
    /// </summary>
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && Options_Menu.activeInHierarchy == true)
        {
            Exitoptions();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Load_Game.activeInHierarchy == true)
        {
            ExitLoadGame();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Adv_Options_Menu.activeInHierarchy == true)
        {
            ExitAdvOptions();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Credits_Screen.activeInHierarchy == true)
        {
            ExitCredits();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Save_Game.activeInHierarchy == true)
        {
            ExitSavegameMsg();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Quit_To_Title_Msg.activeInHierarchy == true)
        {
            DoNotExitToTitleScreen();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Pause_Menu.activeInHierarchy == false)
        {
            Pause();
        } else if(Input.GetKeyDown(KeyCode.Escape) && Pause_Menu.activeInHierarchy == true)
        {
            Resume();
        }
    }
}
