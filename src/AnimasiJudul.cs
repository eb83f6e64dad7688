/*
 * Makes a title grow in and then bob, rock and pulse without end. The entrance scales from zero to
 * one over durasiMasuk, shaped by kurvamasuk when it has keys. It then hands off to a loop that
 * derives position, rotation and scale each frame from sines of Time.time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimasiJudul : MonoBehaviour
{
    [Header("Pengaturan Animasi")]
    public float kecepatanBounce = 2f;
    public float tinggiBounce = 10f;
    public float kecepatanRotasi = 2f;
    public float sudutRotasi = 3f;
    public float kecepatanScale = 3f;
    public float scaleMin = 0.97f;
    public float scaleMax = 1.03f;

    [Header("Animasi Masuk")]
    public float durasiMasuk = 0.6f;
    public AnimationCurve kurvamasuk;

    private RectTransform rt;
    private Vector2 posAsli;

    void Start()
    {
        rt = GetComponent<RectTransform>();
        posAsli = rt.anchoredPosition;
        StartCoroutine(AnimasiMasuk());
    }

    IEnumerator AnimasiMasuk()
    {
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime / durasiMasuk;
            float nilai = (kurvamasuk != null && kurvamasuk.length > 0) ? kurvamasuk.Evaluate(t) : t;
            transform.localScale = Vector3.one * nilai;
            yield return null;
        }
        // Sets exactly one, since t overshoots 1 on the last frame.
        transform.localScale = Vector3.one;

        StartCoroutine(AnimasiLoop());
    }

    IEnumerator AnimasiLoop()
    {
        while (true)
        {
            float waktu = Time.time;

            rt.anchoredPosition = new Vector2(posAsli.x,
                posAsli.y + Mathf.Sin(waktu * kecepatanBounce) * tinggiBounce);

            rt.localRotation = Quaternion.Euler(0f, 0f, Mathf.Sin(waktu * kecepatanRotasi) * sudutRotasi);

            // Maps the sine from -1..1 onto 0..1, so the scale swings between scaleMin and
            // scaleMax: a sine of 0 gives 1.0 with the defaults.
            float skala = Mathf.Lerp(scaleMin, scaleMax, (Mathf.Sin(waktu * kecepatanScale) + 1f) / 2f);
            transform.localScale = Vector3.one * skala;

            yield return null;
        }
    }
}
