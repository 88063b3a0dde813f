using UnityEngine;

public class Mouse_Controller : MonoBehaviour
{
    public float mouseSensitivity = 100f;
    public Transform playerBody;
    private float xRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        mouseSensitivity = PlayerPrefs.GetFloat("Mouse_Sensitivity", mouseSensitivity); //uses the sensitivity saved by the menus, if there is one
        Cursor.lockState = CursorLockMode.Locked; //locks the curser so it doesn't go off screen
    }

    // Update is called once per frame
    void Update()
    {
        // Axis deltas are scaled by sensitivity and frame time, so sensitivity 100 with a 0.1
        // mouse delta at 60 fps gives about 0.17 degrees this frame.
        float X = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float Y = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // Subtracting makes moving the mouse up tilt the camera up, since positive X rotation
        // pitches downward.
        xRotation -= Y;
        xRotation = Mathf.Clamp(xRotation, -90f, 90f); //stops the player from turning their head around 360 degrees

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f); 
        //rotates our camera round. 
        //For example X(side to side) doesn't have to do anything as we will have 
        //the camera as a parent therefore it rotates with the camera
        //The y(up and down) needs to alter the x in the vector3 as the we rotate on a different axis that usual because we are basically rotating our head up and down

        playerBody.Rotate(Vector3.up * X); //as we are using vector3.up which means x = 0, y = 1, z = 0. This means that when we move our mouse we are turning left and right
        
    }
}
