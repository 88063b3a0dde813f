/*
 * Makes the light on this object flicker without end. Each cycle switches it off for 0.1 to 0.3
 * seconds, then on for 0.1 to 0.4 seconds, and the isflickering flag stops Update from starting a
 * second cycle while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Light_Flicker : MonoBehaviour
{ 
    public bool isflickering = false;
    public float timedelay;
    
        // Update is called once per frame
    void Update()
    {
        if(isflickering == false)
        {
            StartCoroutine(FlickeringLight());
        }
    }

    IEnumerator FlickeringLight()
    {
        isflickering = true;
        gameObject.GetComponent<Light>().enabled = false;
        timedelay = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(timedelay);
        gameObject.GetComponent<Light>().enabled = true;
        timedelay = Random.Range(0.1f, 0.4f);
        yield return new WaitForSeconds(timedelay);
        isflickering = false;
    }
}
