/*
 * Runs a five-round matching game. Each round shows a target character's sprite and label, then
 * fills three draggable images with the target and two other characters from the same folder, in
 * random order. A DragItem dropped on the drop zone reaches CekJawaban, which scores it and shows
 * a sticker; 1.5 s later the next round starts or, after the fifth, the result panel. Start must
 * wire each DragItem to this manager and to the drop zone before any drag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class PuzzleManager : MonoBehaviour
{
    [Header("Panel Bayangan (Kiri)")]
    public Image imgBayangan;
    public TextMeshProUGUI textNama;
    public RectTransform dropZoneRect;

    [Header("Panel Jawaban (Kanan)")]
    public Image img1, img2, img3;

    [Header("Panel Popup")]
    public GameObject panelPopup;
    public Image imgStiker;
    public Sprite stikerBenar;
    public Sprite stikerSalah;

    [Header("Panel Hasil")]
    public GameObject panelHasil;
    public TextMeshProUGUI textPesan;
    public TextMeshProUGUI textSkor;
    public Button btnUlang;
    public Button btnMenu;
    public Image imgStikerHasil;
    public Sprite stikerHasilBagus;
    public Sprite stikerHasilKurang;

    [Header("Navigasi")]
    public Button btnHome;

    [Header("Skor Live")]
    public TextMeshProUGUI textSkorLive;

    /// <summary>
    /// Sprites load from folder/namaFile under Resources, while namaLabel is the text shown with
    /// the shadow.
    /// </summary>
    private struct DataKarakter
    {
        public string namaFile;
        public string namaLabel;
        public string folder; // "Huruf" atau "Angka"

        public DataKarakter(string file, string label, string folder)
        {
            namaFile = file;
            namaLabel = label;
            this.folder = folder;
        }
    }

    private const int JUMLAH_RONDE = 5;

    /// <summary>
    /// Distractors come only from the target's folder, so each folder needs at least as many
    /// entries as there are images; here each has five.
    /// </summary>
    private List<DataKarakter> daftarKarakter = new List<DataKarakter>
    {
        new DataKarakter("A", "A", "Huruf"),
        new DataKarakter("B", "B", "Huruf"),
        new DataKarakter("C", "C", "Huruf"),
        new DataKarakter("D", "D", "Huruf"),
        new DataKarakter("E", "E", "Huruf"),
        new DataKarakter("1", "Satu", "Angka"),
        new DataKarakter("2", "Dua", "Angka"),
        new DataKarakter("3", "Tiga", "Angka"),
        new DataKarakter("4", "Empat", "Angka"),
        new DataKarakter("5", "Lima", "Angka"),
    };

    private Image[] gambar;
    /// <summary>
    /// The starting layout of each image, recorded once in Start and restored every round.
    /// </summary>
    private Vector2[] posisiAwal;
    /// <summary>
    /// An index into daftarKarakter, not into gambar.
    /// </summary>
    private int target;
    private int ronde;
    private int skor;

    void Start()
    {
        btnUlang.onClick.AddListener(MulaiGame);
        btnMenu.onClick.AddListener(KembaliKeMenu);
        btnHome.onClick.AddListener(KembaliKeMenu);

        gambar = new Image[] { img1, img2, img3 };
        posisiAwal = new Vector2[gambar.Length];
        for (int i = 0; i < gambar.Length; i++)
        {
            DragItem item = gambar[i].GetComponent<DragItem>();
            item.puzzleManager = this;
            item.dropZoneRect = dropZoneRect;
            posisiAwal[i] = gambar[i].GetComponent<RectTransform>().anchoredPosition;
        }
        MulaiGame();
    }

    void MulaiGame()
    {
        skor = 0;
        ronde = 0;
        panelHasil.SetActive(false);
        MulaiRonde();
    }

    void MulaiRonde()
    {
        // Each round draws independently, so the same target can repeat.
        target = Random.Range(0, daftarKarakter.Count);
        DataKarakter karakter = daftarKarakter[target];
        imgBayangan.sprite = AmbilSprite(karakter);
        textNama.text = karakter.namaLabel;

        List<int> pilihan = new List<int> { target };
        // Keeps drawing until it holds enough distinct indices from the target's folder: a target
        // of "3" accepts only indices 5 to 9.
        while (pilihan.Count < gambar.Length)
        {
            int i = Random.Range(0, daftarKarakter.Count);
            if (daftarKarakter[i].folder == karakter.folder && !pilihan.Contains(i))
                pilihan.Add(i);
        }
        // Gives each slot a random remaining choice, so the target's slot varies, then resets its
        // position and placed flag.
        for (int i = 0; i < gambar.Length; i++)
        {
            int acak = Random.Range(0, pilihan.Count);
            DragItem item = gambar[i].GetComponent<DragItem>();
            item.indexKarakter = pilihan[acak];
            pilihan.RemoveAt(acak);
            gambar[i].sprite = AmbilSprite(daftarKarakter[item.indexKarakter]);
            gambar[i].GetComponent<RectTransform>().anchoredPosition = posisiAwal[i];
            item.ResetItem();
        }
        panelPopup.SetActive(false);
        textSkorLive.text = "Skor: " + skor;
    }

    Sprite AmbilSprite(DataKarakter karakter)
    {
        return Resources.Load<Sprite>(karakter.folder + "/" + karakter.namaFile);
    }

    public void CekJawaban(DragItem dragItem)
    {
        // A wrong item goes back by its own delayed KembaliKePosisiAsal.
        bool benar = dragItem.indexKarakter == target;
        if (benar)
        {
            dragItem.SetBenar();
            skor++;
        }
        // Every drop, right or wrong, shows the sticker and schedules a round advance.
        panelPopup.SetActive(true);
        imgStiker.sprite = benar ? stikerBenar : stikerSalah;
        textSkorLive.text = "Skor: " + skor;
        StartCoroutine(LanjutRonde());
    }

    IEnumerator LanjutRonde()
    {
        yield return new WaitForSeconds(1.5f);
        // MulaiRonde hides the popup itself, so it is hidden here only before the results.
        ronde++;
        if (ronde < JUMLAH_RONDE)
        {
            MulaiRonde();
            yield break;
        }
        // More than half right counts as good: 3 of 5 gives 6 > 5.
        bool bagus = skor * 2 > JUMLAH_RONDE;
        panelPopup.SetActive(false);
        panelHasil.SetActive(true);
        textPesan.text = bagus ? "Hebat!" : "Ayo coba lagi!";
        textSkor.text = skor + " / " + JUMLAH_RONDE;
        imgStikerHasil.sprite = bagus ? stikerHasilBagus : stikerHasilKurang;
    }

    public void KembaliKeMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
