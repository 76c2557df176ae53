/*
 * Casts a 2.5-unit ray forward from this object each frame. When it hits a collider tagged
 * "FuncObject" and interaction is allowed, the crosshair switches to its E variant. Pressing E
 * then sends "Func" to the hit object and plays this object's AudioSource. Other scripts can
 * freeze crosshair handling or block interaction through the public methods.
 */
using UnityEngine;

public class HouseRaycast : MonoBehaviour
{

    bool canInteract = true;
    bool canControlCrosshair = true;
    float raycastDistance = 2.5f;
    public GameObject crosshair_normal;
    public GameObject crosshair_e;
    GameObject BlackScreen;

    void Start()
    {
        BlackScreen = GameObject.FindWithTag("BlackScreen");
    }


    void Update()
    {

        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;

        if (Physics.Raycast(transform.position, fwd, out hit, raycastDistance) && canInteract == true && hit.collider.tag == "FuncObject")
        {

            // On the frame E is pressed the crosshair is left as it was, because the swap sits in
            // the else branch.
            if (Input.GetKeyDown(KeyCode.E))
            {
                hit.transform.SendMessage("Func");
                gameObject.GetComponent<AudioSource>().Play();
            }
            else if (canControlCrosshair)
            {
                crosshair_normal.SetActive(false);
                crosshair_e.SetActive(true);
            }
        }
        else
        {
       
            if (canControlCrosshair)
            {
                crosshair_normal.SetActive(true);
                crosshair_e.SetActive(false);
            }
        }
    }

    public void LockCrosshairControl()
    {
            // Both crosshairs stay hidden until UnlockCrosshairControl is called, since Update
            // only touches them while canControlCrosshair is true.
            canControlCrosshair = false;
            crosshair_normal.SetActive(false);
            crosshair_e.SetActive(false);
    }

    public void UnlockCrosshairControl()
    {
        canControlCrosshair = true;
    }

    public void CannotInteract()
    {
        canInteract = false;
    }

    public void CanInteract()
    {
        canInteract = true;
    }
}
