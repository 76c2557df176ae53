/*
 * The first time a Player-tagged collider enters, this sets the enable object active, or inactive
 * when disable is on; used makes later entries do nothing.
 */
using UnityEngine;

public class EnableOnTrigger : MonoBehaviour
{
    bool used;
    public GameObject enable;
    public bool disable;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && used == false)
        {
            used = true;
            if (disable == false)
            {
                enable.SetActive(true);
            }
            else
            {
                enable.SetActive(false);
            }
        }
    }
}
