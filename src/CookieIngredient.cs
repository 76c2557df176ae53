/*
 * Clicking hands this ingredient's id to the cookie station and may hide a linked object.
 */
using UnityEngine;

public class CookieIngredient : MonoBehaviour
{
    public int id;
    public GameObject cookieStationControl;
    public bool disable;
    public GameObject disableObj;
    private int usedCremeTimes;

    void OnMouseDown()
    {

        int ingredientsAdded = cookieStationControl.GetComponent<CookieStationControl>().NewIngredient(id);
        if (disable == true)
        {
            disableObj.SetActive(false);
        }


        // Cream (id 1) stays clickable; other ingredients hide after one use unless the station
        // count or this object's click count has reached four.
        if (id == 1 ||  usedCremeTimes >= 4 || ingredientsAdded >= 4)
        {
           usedCremeTimes = usedCremeTimes + 1;
        }
        else
        {
            gameObject.SetActive(false);
        }
        
    }
}
