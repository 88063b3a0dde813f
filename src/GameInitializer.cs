/*
 * Loads the game scene behind a loading screen, but only once a game name has been entered. The
 * input field stores its text in Game_Name, and each difficulty button calls Levelloader with
 * scene index 1. Levelloader starts the Loadasync coroutine, which swaps the mode-select panel for
 * the loading screen and updates the progress bar every frame until the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameInitializer : MonoBehaviour
{
    public GameObject Loading_Screen;
    public Slider Loading_Bar;
    public string Game_Name;
    public GameObject Gamemode_Select;

    public void Input_Field_Game_Name(string userinput)
    {
        Game_Name = userinput;
    }

    public void Initialize_Easy_Game()
    {
        Levelloader(1);
    }

    public void Initialize_Normal_Game()
    {
        Levelloader(1);
    }

    public void Initialize_Hard_Game()
    {
        Levelloader(1);
    }

    public void Initialize_Hell_Game()
    {
        Levelloader(1);
    }

    public void Initialize_Nut_Game()
    {
        Levelloader(1);
    }    

    public void Initialize_TAS_Game()
    {
        Levelloader(1);
    }

    public void Levelloader(int sceneindex)
    {
        // An empty name makes the button press do nothing, so no scene loads until the input field
        // has text.
        if(Game_Name == "")
        {
        } else
        {
            StartCoroutine(Loadasync(sceneindex));
        
            Debug.Log("Loading Scene of index " + sceneindex);
        }

    }

    IEnumerator Loadasync(int sceneindex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneindex);
        Loading_Screen.SetActive(true);
        Gamemode_Select.SetActive(false);
        while(!operation.isDone)
        {
            // Unity holds load progress at 0.9 until scene activation, so dividing by 0.9
            // stretches that range to a full bar: progress 0.45 shows as 0.5 and 0.9 shows as 1.
            float loadingprogress = Mathf.Clamp01(operation.progress / 0.9f);
            Loading_Bar.value = loadingprogress;
            yield return null;
        }
        
    }
}
