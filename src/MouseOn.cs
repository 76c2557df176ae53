/*
 * Shows the cursor and releases its lock when this object starts.
 */
using UnityEngine;

public class MouseOn : MonoBehaviour {

	void Start ()
    {
        Screen.lockCursor = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
}
