/*
 * Pressing R on any frame reloads the Forest scene; BackToMenu loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RestartForest : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene("Forest");
        }
    }
    public void BackToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
