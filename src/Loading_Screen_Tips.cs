/*
 * Shows random tips on a loading screen. Rand picks a new index every 5 seconds and Showtip writes
 * Tips[rand] to the text box every 5 seconds, each guarded by its own flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Loading_Screen_Tips : MonoBehaviour
{
    public TMP_Text Tips_Box;
    public string[] Tips;
    public int rand;
    bool selectedrandnum = false;
    bool showntip = false;

    public void Update()
    {
        if(!selectedrandnum)
            {
                StartCoroutine(Rand());
            }

        if(!showntip)
            {
                StartCoroutine(Showtip());
            }
    }

    IEnumerator Showtip()
    {
        Tips_Box.text = Tips[rand];
        showntip = true;
        yield return new WaitForSeconds(5f);
        showntip = false;
    }

    IEnumerator Rand()
    {
        // Integer Random.Range excludes the upper bound, so rand is 0 to 8 and Tips needs at least
        // 9 entries.
        rand = Random.Range(0,9);
        selectedrandnum = true;
        yield return new WaitForSeconds(5f);
        selectedrandnum = false;
    } 
}
