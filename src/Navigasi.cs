/*
 * Button targets that each load one scene by name; GoToLatihan loads the "Menu" scene, and Keluar
 * quits the application, which has no effect in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Navigasi : MonoBehaviour
{
    public void GoToMenuUtama()  { SceneManager.LoadScene("MenuUtama"); }
    public void GoToIntro()      { SceneManager.LoadScene("Intro"); }
    public void GoToMateri()     { SceneManager.LoadScene("Materi"); }
    public void GoToRangkuman()  { SceneManager.LoadScene("Rangkuman"); }
    public void GoToLatihan()    { SceneManager.LoadScene("Menu"); }

    public void Keluar() { Application.Quit(); }
}
