// Builds what each Unity scene would hold, wired as the scene would wire it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Adegan
{
    /// <summary>
    /// Empties the shared object list, then builds the canvas with the scripts every scene carries
    /// and, for Menu, Level or Puzzle, that scene's manager; other names get only the canvas. Wired
    /// fields become child objects before any Start runs.
    /// </summary>
    public static void Bangun(string nama)
    {
        Engine.objects.Clear();
        Transform kanvas = Pasang(null, nama, typeof(Canvas), typeof(Navigasi), typeof(PindahHalaman),
            typeof(ButtonQuit), typeof(MusicManager), typeof(AudioSource));
        Pasang(kanvas, "ikonSuara", typeof(Image), typeof(MuteButton));
        Pasang(kanvas, "judul", typeof(AnimasiJudul));
        Pasang(kanvas, "tombol", typeof(AnimasiButton));

        if (nama == "Menu")
        {
            MenuManager menu = Pasang(kanvas, "MenuManager", typeof(MenuManager)).GetComponent<MenuManager>();
            // Wired objects start active, so these two are hidden as the scene opens.
            menu.panelKategori.SetActive(false);
            menu.panelLevel.SetActive(false);
        }
        else if (nama == "Level")
        {
            KuisManager kuis = Pasang(kanvas, "KuisManager", typeof(KuisManager), typeof(AudioSource)).GetComponent<KuisManager>();
            // Wire gives these fields a bare Button; each needs an Image too, since the picture
            // answers are shown as its sprite.
            foreach (Button b in new[] { kuis.btnGambarA, kuis.btnGambarB, kuis.btnGambarC })
                b.gameObject.AddComponent<Image>();
            // Nesting matters because activeInHierarchy follows parents: hiding a panel hides all
            // it holds, both in the frame loop and in the listing.
            Susun(kuis, "panelSoal:frameSoal frameSoalGambar btnA btnB btnC panelJawabanGambar textSkor;frameSoal:textSoal;"
                + "frameSoalGambar:imageSoal textSoalGambar;btnA:textA;btnB:textB;btnC:textC;panelJawabanGambar:btnGambarA btnGambarB btnGambarC;"
                + "panelLoading:textLoading;panelPopup:imgStiker;panelHasil:textPesan textSkorAkhir btnUlang btnMenu btnNextLevel imgStikerHasil");
        }
        else if (nama == "Puzzle")
        {
            PuzzleManager puzzle = Pasang(kanvas, "PuzzleManager", typeof(PuzzleManager)).GetComponent<PuzzleManager>();
            Susun(puzzle, "imgBayangan:dropZoneRect;panelPopup:imgStiker;panelHasil:textPesan textSkor btnUlang btnMenu imgStikerHasil");
            // Traced through the half-scale canvas, the drop zone nested at this image's origin
            // sits at world (-100, 0, 0).
            puzzle.imgBayangan.transform.localPosition = new Vector3(-200, 0, 0);
            kanvas.localScale = new Vector3(0.5f, 0.5f, 1); // a Canvas Scaler on a half-size screen
            puzzle.dropZoneRect.gameObject.AddComponent<DropZone>().puzzleManager = puzzle;
            float y = 300;
            foreach (Image g in new[] { puzzle.img1, puzzle.img2, puzzle.img3 })
            {
                g.gameObject.AddComponent<DragItem>();
                g.gameObject.AddComponent<CanvasGroup>();
                // y drops by 150 before each use, giving local (200, 150), (200, 0) and (200,
                // -150), which is world x 100.
                g.transform.localPosition = new Vector3(200, y -= 150, 0);
            }
        }
    }

    /// <summary>
    /// Returns the first match in creation order across all objects; First throws when no object
    /// has a T.
    /// </summary>
    public static T Cari<T>() => Engine.objects.SelectMany(g => g.GetComponents<T>()).First();

    // Drags the picture onto the drop zone, as the event system would.
    public static void Seret(Image gambar)
    {
        DragItem item = gambar.GetComponent<DragItem>();
        DropZone zona = Cari<DropZone>();
        PointerEventData data = new PointerEventData { pointerDrag = item.gameObject };
        item.OnBeginDrag(data);
        // The pointer goes to the zone's local origin mapped through every parent, here (-100, 0).
        data.position = zona.transform.TransformPoint(Vector3.zero);
        item.OnDrag(data);
        zona.OnDrop(data);
        item.OnEndDrag(data);
    }

    /// <summary>
    /// AddComponent runs Awake before Wire fills the script's unset fields, so Awake sees those
    /// fields still unset.
    /// </summary>
    static Transform Pasang(Transform induk, string nama, params Type[] jenis)
    {
        GameObject g = new GameObject(nama);
        g.transform.SetParent(induk);
        foreach (Type t in jenis)
            if (g.AddComponent(t) is MonoBehaviour skrip)
                Engine.Wire(skrip);
        return g.transform;
    }

    // Nests the script's fields, "induk:anak anak;…", as the scene would.
    static void Susun(MonoBehaviour skrip, string peta)
    {
        // Gives the field's transform whether it holds a GameObject or a component; an unknown
        // field name throws.
        Transform Bagian(string medan) => skrip.GetType().GetField(medan).GetValue(skrip) switch
        {
            GameObject g => g.transform,
            var c => ((Component)c).transform,
        };
        // "btnA:textA" puts textA under btnA; children are split on single spaces.
        foreach (string[] s in peta.Split(';').Select(b => b.Split(':')))
            foreach (string anak in s[1].Split(' '))
                Bagian(anak).SetParent(Bagian(s[0]));
    }
}
