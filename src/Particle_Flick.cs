/*
 * Runs the particle system on this object in short bursts. It is stopped for 7 to 18 seconds,
 * played for 0.2 to 0.4 seconds, then stopped again, and isflickering keeps a single cycle running
 * at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Particle_Flick : MonoBehaviour
{
    public bool isflickering = false;
    public float timedelay;
    private ParticleSystem Particlesystem;

    void Start()
    {
        Particlesystem = gameObject.GetComponent<ParticleSystem>();
    }
    
        // Update is called once per frame
    void Update()
    {
        if(isflickering == false)
        {
            StartCoroutine(FlickeringParticle());
        }
    }

    IEnumerator FlickeringParticle()
    {
        isflickering = true;
        Particlesystem.Stop();
        timedelay = Random.Range(7f, 18f);
        yield return new WaitForSeconds(timedelay);
        Particlesystem.Play();
        timedelay = Random.Range(0.2f, 0.4f);
        yield return new WaitForSeconds(timedelay);
        isflickering = false;
    }
}
