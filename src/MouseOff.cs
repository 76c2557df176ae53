/*
 * Hides the cursor and locks it to the window's center on start.
 */
using UnityEngine;

public class MouseOff : MonoBehaviour {

	void Start ()
    {
        Screen.lockCursor = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
