/*
 * Loads the MenuUtama scene or quits the application from button events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PindahHalaman : MonoBehaviour
{
    public void GoToMainMenu()
    {
        SceneManager.LoadScene("MenuUtama");
    }

    public void KeluarGame()
    {
        Application.Quit();
    }
}
