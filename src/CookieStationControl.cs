/*
 * Builds a cookie one topping at a time: ingredientsAdded counts the calls to NewIngredient and
 * picks which of four spots the next topping appears on. The fourth topping turns on
 * cookieTrigger, and the next call ends the station through LevelControlHouse and hides the
 * cookie. Each call returns the updated count, so the clicked ingredient can decide whether to
 * stay visible.
 */
using UnityEngine;

public class CookieStationControl : MonoBehaviour
{
    public GameObject spot1_cherry;
    public GameObject spot1_strawberry;
    public GameObject spot1_creme;
    public GameObject spot1_chocolate;

    public GameObject spot2_cherry;
    public GameObject spot2_strawberry;
    public GameObject spot2_creme;
    public GameObject spot2_chocolate;

    public GameObject spot3_cherry;
    public GameObject spot3_strawberry;
    public GameObject spot3_creme;
    public GameObject spot3_chocolate;

    public GameObject spot4_cherry;
    public GameObject spot4_strawberry;
    public GameObject spot4_creme;
    public GameObject spot4_chocolate;

    /// <summary>
    /// Calls made so far: 0 to 3 select the next spot, 4 means all spots are filled, and 5 means
    /// the station has ended.
    /// </summary>
    private int ingredientsAdded;

    public GameObject cookie;
    public GameObject levelControlHouse;
    public GameObject cookieTrigger;
    public AudioSource ingredientSound;

    /// <summary>
    /// id selects the topping: 1 cream, 2 cherry, 3 strawberry, 4 chocolate. Any other value still
    /// uses up the spot and plays the sound, leaving it empty.
    /// </summary>
    public int NewIngredient(int id)
    {
        // Each branch activates the spot object for this id, then advances the count and plays the
        // sound; for example, a first call with id 3 shows spot1_strawberry and returns 1.
        if (ingredientsAdded == 0)
        {
            //id = 1, cream
            //id = 2, cherry
            //id = 3, strawberry
            //id = 4, chocolate
            if (id == 1)
            {
                spot1_creme.SetActive(true);
            }
            else if (id == 2)
            {
                spot1_cherry.SetActive(true);
            }
            else if (id == 3)
            {
                spot1_strawberry.SetActive(true);
            }
            else if (id == 4)
            {
                spot1_chocolate.SetActive(true);
            }
            ingredientsAdded = ingredientsAdded + 1;
            ingredientSound.Play();
        }
        else if (ingredientsAdded == 1)
        {
            if (id == 1)
            {
                spot2_creme.SetActive(true);
            }
            else if (id == 2)
            {
                spot2_cherry.SetActive(true);
            }
            else if (id == 3)
            {
                spot2_strawberry.SetActive(true);
            }
            else if (id == 4)
            {
                spot2_chocolate.SetActive(true);
            }
            ingredientsAdded = ingredientsAdded + 1;
            ingredientSound.Play();
        }
        else if (ingredientsAdded == 2)
        {
            if (id == 1)
            {
                spot3_creme.SetActive(true);
            }
            else if (id == 2)
            {
                spot3_cherry.SetActive(true);
            }
            else if (id == 3)
            {
                spot3_strawberry.SetActive(true);
            }
            else if (id == 4)
            {
                spot3_chocolate.SetActive(true);
            }
            ingredientsAdded = ingredientsAdded + 1;
            ingredientSound.Play();
        }
        else if (ingredientsAdded == 3)
        {
            if (id == 1)
            {
                spot4_creme.SetActive(true);
            }
            else if (id == 2)
            {
                spot4_cherry.SetActive(true);
            }
            else if (id == 3)
            {
                spot4_strawberry.SetActive(true);
            }
            else if (id == 4)
            {
                spot4_chocolate.SetActive(true);
            }
            // cookieTrigger is turned on only once all four spots are filled.
            cookieTrigger.SetActive(true);
            ingredientsAdded = ingredientsAdded + 1;
            ingredientSound.Play();
        }

        else if (ingredientsAdded == 4)
        {
            // On the fifth call the id is ignored; the station reports its end to
            // LevelControlHouse and hides the cookie.
            levelControlHouse.GetComponent<LevelControlHouse>().CookieStationEnd();
            cookie.SetActive(false);
            ingredientsAdded = ingredientsAdded + 1;
            ingredientSound.Play();
        }
        // From the sixth call on, no branch matches, so nothing changes, no sound plays, and 5 is
        // returned.
        return ingredientsAdded;
    }
}
