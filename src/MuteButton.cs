/*
 * Toggles the global listener volume: any level above zero counts as on and becomes 0, and 0
 * becomes 1; the icon follows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButton : MonoBehaviour
{
    [Header("Sprite Icon")]
    public Sprite ikonSuaraOn;
    public Sprite ikonSuaraOff;

    public void ToggleMute()
    {
        bool mute = AudioListener.volume > 0f;
        AudioListener.volume = mute ? 0f : 1f;

        Image ikon = GetComponent<Image>();
        if (ikon != null)
            ikon.sprite = mute ? ikonSuaraOff : ikonSuaraOn;
    }
}
