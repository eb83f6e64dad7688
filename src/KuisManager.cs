/*
 * Runs a quiz round. It loads the level's questions from a Resources text file as JSON, draws up
 * to five at random and shows them one at a time, with text or image questions and text or image
 * answer buttons. Each answer shows a correct or wrong sticker for 1.5 s, then the next question
 * or the result panel follows. The static tingkatan carries the chosen level across scene loads,
 * and every start, repeat and next level passes through MulaiRonde.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// One question as read by JsonUtility, which matches field names to JSON keys. gambar,
/// pilihan_gambar and the audio fields are Resources paths. Jawab grades every question by
/// comparing pilihan with jawaban, so image-answer questions need pilihan too, in the same order as
/// pilihan_gambar.
/// </summary>
[System.Serializable]
public class SoalData
{
    public int      id;
    public string   tipe;
    public string   pertanyaan;
    public string   gambar;
    public string   audio_pertanyaan;  
    public string   audio_jawaban;     
    public string[] pilihan;
    public string[] pilihan_gambar;
    public string   jawaban;
}

[System.Serializable]
public class SoalWrapper
{
    public string    kategori;
    public SoalData[] soal;
}

public class KuisManager : MonoBehaviour
{
    /// <summary>
    /// Set by MenuManager before the quiz scene loads and read by Start; as a static it keeps its
    /// value when scenes change.
    /// </summary>
    internal static int tingkatan = 0;

    [Header("Panel")]
    public GameObject panelSoal;
    public GameObject panelHasil;

    [Header("Loading")]
    public GameObject      panelLoading;
    public TextMeshProUGUI textLoading;

    [Header("Elemen Soal")]
    public TextMeshProUGUI textSoal;
    public Image           imageSoal;       
    public Button          btnA, btnB, btnC;
    public TextMeshProUGUI textA, textB, textC;
    public GameObject      frameSoal;       
    public GameObject      frameSoalGambar; 
    public TextMeshProUGUI textSoalGambar;  

    [Header("Skor")]
    public TextMeshProUGUI textSkor;

    [Header("Panel Hasil")]
    public TextMeshProUGUI textPesan;
    public TextMeshProUGUI textSkorAkhir;
    public Button          btnUlang;
    public Button          btnMenu;
    public Button          btnNextLevel;
    public Image           imgStikerHasil;
    public Sprite          stikerHasilBagus;
    public Sprite          stikerHasilKurang;

    [Header("Popup Benar/Salah")]
    public GameObject panelPopup;
    public Image      imgStiker;
    public Sprite     stikerBenar;
    public Sprite     stikerSalah;

    [Header("Jawaban Gambar")]
    public GameObject panelJawabanGambar;
    public Button     btnGambarA;
    public Button     btnGambarB;
    public Button     btnGambarC;

    [Header("Navigasi")]
    public Button btnHome;

    private const int JUMLAH_SOAL = 5;

    private List<SoalData> soalAcak = new List<SoalData>();
    private int            soalIndex  = 0;
    private int            skor       = 0;

    /// <summary>
    /// Text and image buttons in the same position share an answer index from 0 to 2.
    /// </summary>
    void Start()
    {
        btnA.onClick.AddListener(() => Jawab(0));
        btnB.onClick.AddListener(() => Jawab(1));
        btnC.onClick.AddListener(() => Jawab(2));
        btnGambarA.onClick.AddListener(() => Jawab(0));
        btnGambarB.onClick.AddListener(() => Jawab(1));
        btnGambarC.onClick.AddListener(() => Jawab(2));
        btnUlang.onClick.AddListener(() => MulaiRonde(tingkatan));
        btnNextLevel.onClick.AddListener(() => MulaiRonde(tingkatan + 1));
        btnMenu.onClick.AddListener(KembaliKeMenu);
        btnHome.onClick.AddListener(KembaliKeMenu);
        MulaiRonde(tingkatan);
    }

    void MulaiRonde(int level)
    {
        tingkatan = level;
        panelSoal.SetActive(false);
        panelHasil.SetActive(false);
        panelPopup.SetActive(false);
        panelLoading.SetActive(true);
        textLoading.text = "Memuat soal...";

        TextAsset file = Resources.Load<TextAsset>("Soal/level" + level);
        // With no file for the level, the loading panel stays up with this message and all other
        // panels are hidden.
        if (file == null)
        {
            textLoading.text = "Soal level " + level + " tidak ditemukan";
            return;
        }
        List<SoalData> semua = new List<SoalData>(JsonUtility.FromJson<SoalWrapper>(file.text).soal);
        soalAcak.Clear();
        // Draws without repeats by removing each pick from semua: eight questions yield five
        // distinct ones, three yield all three.
        while (soalAcak.Count < JUMLAH_SOAL && semua.Count > 0)
        {
            int i = Random.Range(0, semua.Count);
            soalAcak.Add(semua[i]);
            semua.RemoveAt(i);
        }
        soalIndex = 0;
        skor = 0;

        panelLoading.SetActive(false);
        panelSoal.SetActive(true);
        TampilkanSoal();
    }

    void TampilkanSoal()
    {
        SoalData soal = soalAcak[soalIndex];
        bool adaGambar = !string.IsNullOrEmpty(soal.gambar);
        frameSoal.SetActive(!adaGambar);
        frameSoalGambar.SetActive(adaGambar);
        if (adaGambar)
        {
            imageSoal.sprite = Resources.Load<Sprite>(soal.gambar);
            textSoalGambar.text = soal.pertanyaan;
        }
        else
            textSoal.text = soal.pertanyaan;

        // Only tipe "gambar" switches to image answers; either way, entries 0 to 2 of the array in
        // use must exist.
        bool jawabanGambar = soal.tipe == "gambar";
        panelJawabanGambar.SetActive(jawabanGambar);
        Button[] tombol = { btnA, btnB, btnC };
        Button[] tombolGambar = { btnGambarA, btnGambarB, btnGambarC };
        TextMeshProUGUI[] teks = { textA, textB, textC };
        for (int i = 0; i < tombol.Length; i++)
        {
            tombol[i].gameObject.SetActive(!jawabanGambar);
            if (jawabanGambar)
                tombolGambar[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(soal.pilihan_gambar[i]);
            else
                teks[i].text = soal.pilihan[i];
        }
        // The score shown does not yet include the current answer.
        textSkor.text = "Skor: " + skor;
        PutarSuara(soal.audio_pertanyaan);
    }

    void Jawab(int pilihan)
    {
        SoalData soal = soalAcak[soalIndex];
        // The comparison is exact and case-sensitive.
        bool benar = soal.pilihan[pilihan] == soal.jawaban;
        if (benar)
            skor++;

        panelPopup.SetActive(true);
        imgStiker.sprite = benar ? stikerBenar : stikerSalah;
        PutarSuara(soal.audio_jawaban);
        StartCoroutine(LanjutSoal());
    }

    IEnumerator LanjutSoal()
    {
        yield return new WaitForSeconds(1.5f);
        panelPopup.SetActive(false);
        soalIndex++;
        if (soalIndex < soalAcak.Count)
            TampilkanSoal();
        else
            TampilkanHasil();
    }

    void TampilkanHasil()
    {
        // Good means more than half right, kept in integers: with five questions, 3 gives 6 > 5
        // and 2 gives 4 > 5, which is false.
        bool bagus = skor * 2 > soalAcak.Count;
        panelSoal.SetActive(false);
        panelHasil.SetActive(true);
        textPesan.text = bagus ? "Hebat!" : "Ayo coba lagi!";
        textSkorAkhir.text = skor + " / " + soalAcak.Count;
        imgStikerHasil.sprite = bagus ? stikerHasilBagus : stikerHasilKurang;
        // The next-level button appears only when the result is good and a file for the next level
        // exists.
        btnNextLevel.gameObject.SetActive(bagus && Resources.Load<TextAsset>("Soal/level" + (tingkatan + 1)) != null);
    }

    void PutarSuara(string nama)
    {
        AudioSource source = GetComponent<AudioSource>();
        // Plays nothing without an AudioSource on this object or without a clip name.
        if (source != null && !string.IsNullOrEmpty(nama))
            source.PlayOneShot(Resources.Load<AudioClip>(nama));
    }

    public void KembaliKeMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
