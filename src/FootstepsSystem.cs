using UnityEngine;

/// <summary>
/// Sounds a footstep on the player's AudioSource each time footstepsInterval has passed while
/// Player_Movement calls PlayFootSteps; ResetFootSteps starts the count again.
/// </summary>
public class FootstepsSystem : MonoBehaviour
{
    public float footstepsInterval = 0.8f;
    private float footstepsTimer;
    private AudioSource footstepsSource;

    private void Awake()
    {
        footstepsSource = GetComponent<AudioSource>();
    }

    // Called once a frame while the player moves.
    public void PlayFootSteps()
    {
        footstepsTimer += Time.deltaTime;

        if (footstepsTimer >= footstepsInterval)
        {
            footstepsSource.Play();
            footstepsTimer = 0f;
        }
    }

    public void ResetFootSteps()
    {
        footstepsTimer = 0f;
    }
}
