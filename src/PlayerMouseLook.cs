/*
 * Turns mouse movement into camera pitch and yaw. Update adds the mouse axes to target angles,
 * clamps the pitch and rotates this object. When isWithPlayer is set, the smoothed yaw also turns
 * the object tagged "Player" about Y. ChangeCameraRotation snaps the view to a given yaw for
 * scripted turns.
 */
using UnityEngine;

public class PlayerMouseLook : MonoBehaviour
{
    bool CanLook = true;
    public float lookSensitivity;
    public float xRotation;
    public float yRotation;
    public float currentXRotation;
    public float currentYRotation;
    public float xRotationV;
    public float yRotationV;
    float lookSmoothDamp;
    public bool isWithPlayer = true;
    GameObject player;

    void Start()
    {
        // A sensitivity left at 0 in the Inspector falls back to 2.
        if (lookSensitivity == 0)
        {
            lookSensitivity = 2f;
        }

        if (isWithPlayer)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
    }

    void Update()
    {

        if (CanLook)
        {
            // Subtracting Mouse Y means an upward mouse move lowers the X angle, which tilts the
            // view up.
            xRotation -= Input.GetAxis("Mouse Y") * lookSensitivity;
            yRotation += Input.GetAxis("Mouse X") * lookSensitivity;
            currentXRotation = Mathf.SmoothDamp(currentXRotation, xRotation, ref xRotationV, lookSmoothDamp);
            currentYRotation = Mathf.SmoothDamp(currentYRotation, yRotation, ref yRotationV, lookSmoothDamp);
            xRotation = Mathf.Clamp(xRotation, -80f, 80f);
            transform.rotation = Quaternion.Euler(currentXRotation, currentYRotation, 0);
            if (isWithPlayer)
            {
                player.transform.rotation = Quaternion.Euler(0, currentYRotation, 0);
            }

            // This replaces the rotation set above with the clamped target angles, so the camera
            // follows the raw input and the smoothed yaw only drives the player body.
            transform.eulerAngles = new Vector3(xRotation, yRotation, 0);
            }
    }

    public void DisableLook()
    {
        CanLook = false;
    }

    public void EnableLook()
    {
        CanLook = true;
    }

    public void ChangeCameraRotation(float newRotation)
    {
        CanLook = false;
        yRotation = newRotation;
        xRotation = 0;
        currentYRotation = newRotation;
        currentXRotation = 0;
        yRotationV = 0;
        // Zeroing the SmoothDamp velocities stops earlier motion from carrying the view past the
        // new yaw.
        xRotationV = 0;
        currentYRotation = Mathf.SmoothDamp(currentYRotation, yRotation, ref yRotationV, lookSmoothDamp);
        transform.rotation = Quaternion.Euler(currentXRotation, currentYRotation, 0);
        transform.eulerAngles = new Vector3(xRotation, yRotation, 0);
        CanLook = true;
    }
}
