/*
 * Gives a UI button a grow-in entrance, a hover and press scale response, and an optional vertical
 * bob. Start records the resting scale and starts the entrance, which grows the button from zero.
 * Only when the entrance ends does siap let Update ease toward targetScale, which the pointer
 * handlers set, and only then does the bob begin. Pointer events during the entrance therefore
 * take effect afterwards.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimasiButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    [Header("Animasi Hover")]
    public float scaleHover = 1.1f;
    public float kecepatanHover = 10f;

    [Header("Animasi Klik")]
    public float scaleKlik = 0.95f;
    public float durasiKlik = 0.1f;

    [Header("Animasi Idle")]
    public bool idleAktif = true;
    public float kecepatanIdle = 2f;
    public float tinggiIdle = 8f;
    public float delayIdle = 0f;

    [Header("Animasi Masuk")]
    public float delayMasuk = 0f;
    public float durasiMasuk = 0.3f;

    private RectTransform rt;
    private Vector3 scaleAsli;
    private Vector3 targetScale;
    private bool siap = false;

    void Start()
    {
        rt = GetComponent<RectTransform>();
        scaleAsli = transform.localScale;
        targetScale = scaleAsli;
        StartCoroutine(AnimasiMasukRoutine());
    }

    void Update()
    {
        if (!siap)
            return;

        // Eases a fixed share of the remaining gap each frame: at 60 fps with kecepatanHover 10
        // that is about a sixth, so the change slows as it nears the target.
        transform.localScale = Vector3.Lerp(transform.localScale, targetScale, Time.deltaTime * kecepatanHover);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        targetScale = scaleAsli * scaleHover;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        targetScale = scaleAsli;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        targetScale = scaleAsli * scaleKlik;
    }

    /// <summary>
    /// Release goes back to the hover scale, not the resting one; only OnPointerExit restores the
    /// resting scale.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        targetScale = scaleAsli * scaleHover;
    }

    IEnumerator AnimasiMasukRoutine()
    {
        transform.localScale = Vector3.zero;

        if (delayMasuk > 0)
            yield return new WaitForSeconds(delayMasuk);

        float t = 0;
        while (t < 1)
        {
            t += Time.deltaTime / durasiMasuk;
            transform.localScale = Vector3.Lerp(Vector3.zero, scaleAsli, t);
            yield return null;
        }
        transform.localScale = scaleAsli;
        siap = true;

        if (idleAktif)
            StartCoroutine(AnimasiIdle());
    }

    IEnumerator AnimasiIdle()
    {
        if (delayIdle > 0)
            yield return new WaitForSeconds(delayIdle);

        // The bob swings tinggiIdle above and below the position held once delayIdle has passed,
        // e.g. ±8 units with the defaults.
        Vector2 posAsli = rt.anchoredPosition;

        while (true)
        {
            rt.anchoredPosition = new Vector2(posAsli.x,
                posAsli.y + Mathf.Sin(Time.time * kecepatanIdle) * tinggiIdle);
            yield return null;
        }
    }
}
