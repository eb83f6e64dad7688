using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A click on btnQuit quits the application.
/// </summary>
public class ButtonQuit : MonoBehaviour
{
    public Button btnQuit;

    void Start()
    {
        btnQuit.onClick.AddListener(Application.Quit);
    }
}
