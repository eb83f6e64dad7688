using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Field names must match JSON keys exactly for JsonUtility, including the snake_case ones.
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

/// <summary>
/// Top-level JSON shape: JsonUtility cannot parse a bare array, so the list sits under "soal".
/// </summary>
[System.Serializable]
public class SoalWrapper
{
    public string    kategori;
    public SoalData[] soal;
}

public class KuisManager : MonoBehaviour
{
    /// <summary>
    /// Set from MenuManager before the "Level" scene loads; being static, it survives scene
    /// changes.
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

    /// <summary>
    /// Questions per round taken into soalAcak.
    /// </summary>
    private const int JUMLAH_SOAL = 5;

    /// <summary>
    /// Shuffled questions for the current round; soalIndex points into this list.
    /// </summary>
    private List<SoalData> soalAcak = new List<SoalData>();
    private int            soalIndex  = 0;
    private int            skor       = 0;

    public void KembaliKeMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
