/*
 * Runs xUnit tests of the example scripts on the stub engine. Each test starts from the MenuUtama
 * scene, rebuilds scenes with Bangun, advances time with Engine.Run, and checks fields, sprites
 * and SceneManager.loaded. The object list, clock, scene name and quit flag are statics shared by
 * all tests, so parallel runs are switched off. The quiz and puzzle tests find the right answers
 * by reading the private shuffled question list and comparing sprite names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Adegan;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test begins with a freshly built MenuUtama
    /// scene.
    /// </summary>
    public Tests() => Bangun("MenuUtama");

    [Fact]
    public void Halaman()
    {
        Navigasi n = Cari<Navigasi>();
        PindahHalaman p = Cari<PindahHalaman>();
        // Each pair is a navigation call and the scene name it must record.
        foreach (var (buka, adegan) in new (Action, string)[] { (n.GoToIntro, "Intro"), (n.GoToMateri, "Materi"),
            (n.GoToRangkuman, "Rangkuman"), (n.GoToMenuUtama, "MenuUtama"), (n.GoToLatihan, "Menu"), (p.GoToMainMenu, "MenuUtama") })
        {
            buka();
            Assert.Equal(adegan, SceneManager.loaded);
        }
        foreach (Action keluar in new Action[] { n.Keluar, p.KeluarGame })
        {
            Application.quitAsked = false;
            keluar();
            Assert.True(Application.quitAsked);
        }
    }

    [Fact]
    public void TombolKeluar()
    {
        Application.quitAsked = false;
        // One frame lets Start run before the click.
        Engine.Run(0.02f);
        Cari<ButtonQuit>().btnQuit.onClick.Invoke();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void MenuLatihan()
    {
        Bangun("Menu");
        MenuManager m = Cari<MenuManager>();
        m.BukaKategori();
        Assert.Equal((false, true), (m.panelPilihMenu.activeSelf, m.panelKategori.activeSelf));
        m.BukaLevel("Kuis");
        Assert.Equal((false, true), (m.panelKategori.activeSelf, m.panelLevel.activeSelf));
        m.KembaliKeKategori();
        Assert.Equal((true, false), (m.panelPilihMenu.activeSelf, m.panelKategori.activeSelf));
        m.MulaiKuis(2);
        Assert.Equal(("Level", 2), (SceneManager.loaded, KuisManager.tingkatan));
        m.BukaLevel("Huruf");
        // Choosing Huruf goes to the Puzzle scene and sets the static tingkatan back to 0.
        Assert.Equal(("Puzzle", 0), (SceneManager.loaded, KuisManager.tingkatan));
        m.KembaliKeMenu();
        Assert.Equal("Menu", SceneManager.loaded);
        m.MulaiPuzzle();
        Assert.Equal("Puzzle", SceneManager.loaded);
    }

    [Fact]
    public void AnimasiTombol()
    {
        AnimasiButton a = Cari<AnimasiButton>();
        RectTransform rt = a.GetComponent<RectTransform>();
        a.delayMasuk = 0.1f;
        // With delayMasuk at 0.1, one 0.02 s frame leaves the button at scale zero; half a second
        // more ends at scale one.
        Engine.Run(0.02f);
        Assert.Equal(Vector3.zero, rt.localScale);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.one, rt.localScale);
        a.OnPointerEnter(null);
        Engine.Run(1);
        // Compared to two decimals, so after a second of hovering the scale must be 1.1.
        Assert.Equal(1.1, rt.localScale.x, 2);
        a.OnPointerDown(null);
        Engine.Run(1);
        Assert.Equal(0.95, rt.localScale.x, 2);
        float y = rt.anchoredPosition.y;
        Engine.Run(0.3f);
        Assert.NotEqual(y, rt.anchoredPosition.y);
    }

    [Fact]
    public void AnimasiJudul()
    {
        AnimasiJudul j = Cari<AnimasiJudul>();
        RectTransform rt = j.GetComponent<RectTransform>();
        j.kurvamasuk = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1.2f), new Keyframe(1, 1));
        Engine.Run(0.3f);
        // Compared to one decimal, so 0.3 s in, the scale must round to the curve's 1.2 peak.
        Assert.Equal(1.2, rt.localScale.x, 1);
        Engine.Run(1);
        var awal = (rt.localScale, rt.localRotation, rt.anchoredPosition);
        Engine.Run(0.3f);
        Assert.InRange(rt.localScale.x, j.scaleMin, j.scaleMax);
        // After the entrance, scale, rotation and position must each keep changing.
        Assert.True(awal.Item1 != rt.localScale && awal.Item2 != rt.localRotation && awal.Item3 != rt.anchoredPosition);
    }

    [Fact]
    public void TombolBisu()
    {
        MuteButton b = Cari<MuteButton>();
        AudioListener.volume = 1;
        b.ToggleMute();
        Assert.Equal((0f, b.ikonSuaraOff), (AudioListener.volume, b.GetComponent<Image>().sprite));
        b.ToggleMute();
        Assert.Equal((1f, b.ikonSuaraOn), (AudioListener.volume, b.GetComponent<Image>().sprite));
    }

    [Fact]
    public void Musik()
    {
        MusicManager m = Cari<MusicManager>();
        AudioSource s = m.GetComponent<AudioSource>();
        m.SetVolume(0.4f);
        m.ResumeMusik();
        Assert.Equal((0.4f, true), (s.volume, s.isPlaying));
        m.PauseMusik();
        Assert.False(s.isPlaying);
        // There is no assertion here: the calls only must not throw when the object has no
        // AudioSource.
        m = new GameObject("tanpaSumber").AddComponent<MusicManager>();
        m.SetVolume(0.4f);
        m.PauseMusik();
        m.ResumeMusik();
    }

    [Fact]
    public void RondeKuis()
    {
        KuisManager k = MulaiKuis(1);
        // Answering question 1 wrong gives 4 / 5, enough for the good sticker and a next-level
        // button.
        Jawab(k, 1);
        Assert.Equal(("Hebat!", "4 / 5", k.stikerHasilBagus, true),
            (k.textPesan.text, k.textSkorAkhir.text, k.imgStikerHasil.sprite, k.btnNextLevel.gameObject.activeSelf));
        k.btnNextLevel.onClick.Invoke();
        Jawab(k, 0, 1, 2, 3, 4);
        Assert.Equal(("0 / 5", k.stikerHasilKurang, false), (k.textSkorAkhir.text, k.imgStikerHasil.sprite, k.btnNextLevel.gameObject.activeSelf));
        // A good round on the last level offers no next level.
        k.btnUlang.onClick.Invoke();
        Jawab(k);
        Assert.Equal(("5 / 5", false), (k.textSkorAkhir.text, k.btnNextLevel.gameObject.activeSelf));

        k = MulaiKuis(0);
        Assert.Equal((true, false), (k.panelLoading.activeSelf, k.panelSoal.activeSelf));
        Assert.Contains("tidak ditemukan", k.textLoading.text);
    }

    /// <summary>
    /// Goes through the menu so the static level is set, builds the scene it asked for, and runs
    /// one frame so Start runs.
    /// </summary>
    static KuisManager MulaiKuis(int level)
    {
        Bangun("Menu");
        Cari<MenuManager>().MulaiKuis(level);
        Bangun(SceneManager.loaded);
        Engine.Run(0.02f);
        return Cari<KuisManager>();
    }

    static void Jawab(KuisManager k, params int[] salah)
    {
        // The private shuffled list gives each question's type, options and answer in the order
        // they are shown.
        var soal = (List<SoalData>)typeof(KuisManager).GetField("soalAcak", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(k);
        Assert.Equal(5, soal.Count);
        for (int n = 0; n < 5; n++)
        {
            SoalData s = soal[n];
            bool gambar = s.tipe == "gambar";
            Assert.Equal((s.gambar != null, gambar), (k.frameSoalGambar.activeSelf, k.panelJawabanGambar.activeSelf));
            // A wrong answer is the option after the right one: a right answer at index 2 gives (2
            // + 1) % 3 = 0.
            int i = (Array.IndexOf(s.pilihan, s.jawaban) + (salah.Contains(n) ? 1 : 0)) % 3;
            Button b = (gambar ? new[] { k.btnGambarA, k.btnGambarB, k.btnGambarC } : new[] { k.btnA, k.btnB, k.btnC })[i];
            // The chosen button must show that option, as a sprite name for picture questions or
            // as text otherwise.
            Assert.Equal(s.pilihan[i], gambar ? b.GetComponent<Image>().sprite.name : new[] { k.textA, k.textB, k.textC }[i].text);
            b.onClick.Invoke();
            Assert.Equal(salah.Contains(n) ? k.stikerSalah : k.stikerBenar, k.imgStiker.sprite);
            // Two seconds of frames pass before the next question is checked.
            Engine.Run(2);
        }
    }

    [Fact]
    public void PermainanPuzzle()
    {
        Bangun("Menu");
        Cari<MenuManager>().BukaLevel("Huruf");
        Bangun(SceneManager.loaded);
        Engine.Run(0.02f);
        PuzzleManager p = Cari<PuzzleManager>();
        // Dropping the shadow image itself, which has no DragItem, must open no popup.
        Cari<DropZone>().OnDrop(new PointerEventData { pointerDrag = p.imgBayangan.gameObject });
        Assert.False(p.panelPopup.activeSelf);
        // The first drop is wrong, the other four right.
        for (int ronde = 0; ronde < 5; ronde++)
        {
            // Round 0 takes a piece whose sprite name differs from the shadow's; later rounds take
            // the matching one.
            Image pilih = new[] { p.img1, p.img2, p.img3 }.First(g => (g.sprite.name == p.imgBayangan.sprite.name) == ronde > 0);
            Vector3 awal = Dunia(pilih);
            Seret(pilih);
            Engine.Run(0.5f);
            Assert.Equal(ronde > 0 ? p.stikerBenar : p.stikerSalah, p.imgStiker.sprite);
            // A right one lands on the zone's centre, though the zone has another parent.
            Assert.Equal(ronde > 0 ? Dunia(p.dropZoneRect) : awal, Dunia(pilih));
            // The live score counts right drops, so it equals the round number.
            Assert.Equal("Skor: " + ronde, p.textSkorLive.text);
            Engine.Run(1.5f);
        }
        Assert.Equal((true, "4 / 5", p.stikerHasilBagus), (p.panelHasil.activeSelf, p.textSkor.text, p.imgStikerHasil.sprite));
    }

    /// <summary>
    /// Gives the world position of the object's origin through all its parents; for the drop zone
    /// this is (-100, 0, 0).
    /// </summary>
    static Vector3 Dunia(Component c) => c.transform.TransformPoint(Vector3.zero);
}
