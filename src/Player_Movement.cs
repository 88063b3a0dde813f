/*
 * Moves a first-person CharacterController from the horizontal and vertical axes, running while
 * Left Shift is held, and applies gravity. It also drives FootstepsSystem, playing steps at a
 * shorter interval when running and resetting them when standing still.
 */
using UnityEngine;

public class Player_Movement : MonoBehaviour
{
    public CharacterController controller;
    public FootstepsSystem footsteps;
    public float speed = 0.8f;
    public float runningSpeed = 1f;
    public float gravity = -9.81f;
    private Vector3 velocity;
    private bool ismoving;

    private void Awake()
    {
        // Fetched from this object in Awake, so it replaces any reference set in the Inspector.
        footsteps = GetComponent<FootstepsSystem>();
    }

    private void Update()
    {
        // Movement.
        float X = Input.GetAxisRaw("Horizontal");
        float Z = Input.GetAxisRaw("Vertical");

        if (X != 0 || Z != 0)
        {
         ismoving = true;
        }
        else
        {
            ismoving = false;
        }

       if (Input.GetKey(KeyCode.LeftShift) && ismoving == true)
       {
           footsteps.footstepsInterval = 0.4f;
           footsteps.PlayFootSteps();
       } 
       else if (!Input.GetKey(KeyCode.LeftShift) && ismoving == true)
       {
           footsteps.footstepsInterval = 0.8f;
           footsteps.PlayFootSteps();
       }
       else 
       {
           footsteps.ResetFootSteps();
       }

       Vector3 move = transform.right * X + transform.forward * Z;
       // Normalizing stops diagonal input from moving faster: X = 1 and Z = 1 give a length of
       // about 1.41, which is scaled to 1. Zero input stays zero.
       move.Normalize();

       if (Input.GetKey(KeyCode.LeftShift))
       {
            controller.Move(move * runningSpeed * Time.deltaTime);
       }
       else 
       {
            controller.Move(move * speed * Time.deltaTime);
       }


        // Vertical velocity grows while falling and is reset once the controller is grounded.
        velocity.y += gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
        // isGrounded reflects the Move just made, so fall speed is cleared only once the
        // controller has touched ground this frame.
        if (controller.isGrounded)
        {
            velocity.y = 0f;
        }
    }
}
