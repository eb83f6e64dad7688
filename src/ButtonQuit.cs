using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a reference to a quit button only; the script itself attaches no handler.
/// </summary>
public class ButtonQuit : MonoBehaviour
{
    public Button btnQuit;
   
}
