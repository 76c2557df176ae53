/*
 * Func turns this object's id into one message to levelControl and then hides the object, so each
 * such object acts once.
 */
using UnityEngine;

public class  FuncObjectHouse : MonoBehaviour
{
    public int id;
    public GameObject levelControl;

    void Func()
    {
        // Ids 0 to 6 each send their own message name; any other id sends nothing and leaves the
        // object active. SendMessage with no options logs an error if no component on levelControl
        // has a matching method.
        if (id == 0)
        {
            levelControl.SendMessage("HaveRadio");
            gameObject.SetActive(false);
        }

        else if (id == 1)
        {
            levelControl.SendMessage("HaveAnthena");
            gameObject.SetActive(false);
        }

        else if (id == 2)
        {
            levelControl.SendMessage("PlaceRadioTracker");
            gameObject.SetActive(false);
        }

        else if (id == 3)
        {
            levelControl.SendMessage("MilkStationStart");
            gameObject.SetActive(false);
        }

        else if (id == 4)
        {
            levelControl.SendMessage("PlaceMilk");
            gameObject.SetActive(false);
        }

        else if (id == 5)
        {
            levelControl.SendMessage("CookieStationStart");
            gameObject.SetActive(false);
        }

        else if (id == 6)
        {
            levelControl.SendMessage("PlaceCookie");
            gameObject.SetActive(false);
        }


    }
}
