/*
 * Moves the statue on the title screen to random spots. Each cycle Update draws a number, and
 * Teleport copies one of four spots' position and rotation onto SCP173 and plays the rattle at a
 * random pitch and volume. It then waits 8 to 20 seconds, and isteleporting keeps a single cycle
 * running at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCP_173_Title_Movement : MonoBehaviour
{
    public GameObject SCP173;
    public GameObject Spot1, Spot2, Spot3, Spot4;
    private bool isteleporting = false;
    public AudioSource Rattle;
    public float timedelay;
    public float rand;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isteleporting == false)
            {
                // Integer Random.Range excludes 5, so rand is 0 to 4. A 0 matches no spot, so that
                // cycle leaves the statue in place, plays no sound and only waits.
                rand = Random.Range(0,5);
                StartCoroutine(Teleport());
            }
    }

    public void AudioPlay()
    {
        // Pitch is drawn from 0.5 to 1.5.
        Rattle.pitch = Random.Range(0.5f, 1.5f);
        // Volume is drawn from 0.8 to 1, so repeated rattles sound slightly different.
        Rattle.volume = Random.Range(0.8f, 1f);
        Rattle.Play();
    }

    IEnumerator Teleport()
    {
        isteleporting = true;
        if(rand == 1)
        {
            SCP173.transform.position = Spot1.transform.position;
            SCP173.transform.rotation = Spot1.transform.rotation;
            AudioPlay();
        }

        else if(rand == 2)
        {
            SCP173.transform.position = Spot2.transform.position;
            SCP173.transform.rotation = Spot2.transform.rotation;
            AudioPlay();
        }

        else if(rand == 3)
        {
            SCP173.transform.position = Spot3.transform.position;
            SCP173.transform.rotation = Spot3.transform.rotation;
            AudioPlay();
        }

        else if(rand == 4)
        {
            SCP173.transform.position = Spot4.transform.position;
            SCP173.transform.rotation = Spot4.transform.rotation;
            AudioPlay();
        }
        timedelay = Random.Range(8f, 20f);
        yield return new WaitForSeconds(timedelay);
        isteleporting = false;
    }

}
