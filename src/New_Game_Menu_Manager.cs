/*
 * Shows the description panel for whichever difficulty button was pressed and hides the other
 * five, so after any press exactly one of the six panels is active. The handlers differ only in
 * which panel gets true, and each panel is set once per handler, so the order of the SetActive
 * calls inside a handler does not matter.
 */
using UnityEngine;

public class New_Game_Menu_Manager : MonoBehaviour
{
    public GameObject Easy_Screen;
    public GameObject Normal_Screen;
    public GameObject Hard_Screen;
    public GameObject Hell_Screen;
    public GameObject Nut_Screen;
    public GameObject Twice_Screen;

    /// <summary>
    /// Adding a panel means adding a field for it and a SetActive(false) line in every other
    /// handler; otherwise that panel stays visible when another one is chosen.
    /// </summary>
    public void Easy_Button_Press()
    {
        Normal_Screen.SetActive(false);
        Hard_Screen.SetActive(false);
        Hell_Screen.SetActive(false);
        Nut_Screen.SetActive(false);

        Easy_Screen.SetActive(true);
        Twice_Screen.SetActive(false);
    }

    public void Normal_Button_Press()
    {
        Normal_Screen.SetActive(true);

        Hard_Screen.SetActive(false);
        Hell_Screen.SetActive(false);
        Nut_Screen.SetActive(false);
        Easy_Screen.SetActive(false);
        Twice_Screen.SetActive(false);
    }
    public void Hard_Button_Press()
    {
        Normal_Screen.SetActive(false);
        Hard_Screen.SetActive(true);
        
        Hell_Screen.SetActive(false);
        Nut_Screen.SetActive(false);
        Easy_Screen.SetActive(false);
        Twice_Screen.SetActive(false);
    }

    public void Hell_Button_Press()
    {
        Normal_Screen.SetActive(false);
        Hard_Screen.SetActive(false);
        Hell_Screen.SetActive(true);
        
        Nut_Screen.SetActive(false);
        Easy_Screen.SetActive(false);
        Twice_Screen.SetActive(false);
    }

    public void Nut_Button_Press()
    {
        Normal_Screen.SetActive(false);
        Hard_Screen.SetActive(false);
        Hell_Screen.SetActive(false);
        Nut_Screen.SetActive(true);
        
        Easy_Screen.SetActive(false);
        Twice_Screen.SetActive(false);
    }

    /// <summary>
    /// The TAS button shows Twice_Screen, which is the panel this handler switches on while
    /// clearing the other five.
    /// </summary>
    public void TAS_Button_Press()
    {
        Normal_Screen.SetActive(false);
        Hard_Screen.SetActive(false);
        Hell_Screen.SetActive(false);
        Nut_Screen.SetActive(false);
        Easy_Screen.SetActive(false);
        
        Twice_Screen.SetActive(true);
    }

        
}
