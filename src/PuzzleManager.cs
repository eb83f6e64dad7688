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
    /// One puzzle entry; folder tells which resource folder, letters or numbers, holds namaFile.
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

    /// <summary>
    /// Called by DropZone for every DragItem dropped on it.
    /// </summary>
    public void CekJawaban(DragItem dragItem)
    {
    }

    public void KembaliKeMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
