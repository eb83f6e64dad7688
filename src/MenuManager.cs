/*
 * Switches between the menu, category and level panels and loads scenes. BukaLevel opens the level
 * panel only for "Kuis"; any other category resets the quiz level to 0 and loads the puzzle scene.
 * MulaiKuis stores the level in the static KuisManager.tingkatan before loading, since the quiz
 * scene reads that static on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MenuManager : MonoBehaviour
{
    public GameObject panelPilihMenu;
    public GameObject panelKategori;
    public GameObject panelLevel;

    public void BukaKategori()
    {
        panelPilihMenu.SetActive(false);
        panelKategori.SetActive(true);
    }

    public void BukaLevel(string kategori)
    {
        Debug.Log("Kategori diklik: " + kategori);
        if (kategori == "Kuis")
        {
            panelKategori.SetActive(false);
            panelLevel.SetActive(true);
            Debug.Log("Panel level aktif");
        }
        else
        {
            KuisManager.tingkatan = 0;
            SceneManager.LoadScene("Puzzle");
        }
    }

    public void MulaiKuis(int level)
    {
        Debug.Log("MulaiKuis dipanggil, level: " + level);
        KuisManager.tingkatan = level;
        SceneManager.LoadScene("Level");
    }
    
    public void MulaiPuzzle()
    {
        SceneManager.LoadScene("Puzzle");
    }

    public void KembaliKeMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void KembaliKeKategori()
    {
        panelKategori.SetActive(false);
        panelPilihMenu.SetActive(true);
    }
}
