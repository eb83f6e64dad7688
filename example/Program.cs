// The start: plays Unity's part, a player's action a line (see README).
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

string adegan = null;
// Only records the name; the loop's first pass, on an empty line, builds the scene.
SceneManager.LoadScene("MenuUtama");
// Each pass runs the line as an action, builds a scene if one was asked for, plays two seconds of
// frames and prints what shows; end of input stops the loop.
for (string baris = ""; baris != null; baris = Console.ReadLine())
{
    string[] kata = baris.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (kata.Length > 0)
        Lakukan(kata);
    if (SceneManager.loaded != null)
    {
        adegan = SceneManager.loaded;
        SceneManager.loaded = null;
        Adegan.Bangun(adegan);
    }
    Engine.Run(2);
    if (Application.quitAsked)
    {
        Console.WriteLine("Permainan ditutup.");
        return;
    }
    Console.WriteLine("== " + adegan + " ==");
    foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
    {
        // Text wins over a sprite name, which wins over marking a button; panels print even when
        // empty.
        string isi = g.GetComponent<TextMeshProUGUI>()?.text ?? g.GetComponent<Image>()?.sprite?.name
            ?? (g.GetComponent<Button>() != null ? "tombol" : null);
        if (g.name.StartsWith("panel") || !string.IsNullOrEmpty(isi))
            Console.WriteLine(g.name + ": " + (isi ?? "terbuka"));
    }
    Console.WriteLine("volume: " + AudioListener.volume);
}

// Tries seret with an image field first, then a field holding a Button to click, then the first
// script declaring a public instance method of that name, with the second word converted for every
// parameter.
void Lakukan(string[] kata)
{
    MonoBehaviour[] skrip = Engine.objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
    object Medan(string nama) => skrip.Select(s => s.GetType().GetField(nama)?.GetValue(s)).FirstOrDefault(v => v != null);
    MethodInfo Metode(MonoBehaviour s) => s.GetType().GetMethod(kata[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    if (kata[0] == "seret" && Medan(kata[1]) is Image gambar)
        Adegan.Seret(gambar);
    else if (Medan(kata[0]) is Button tombol)
        tombol.onClick.Invoke();
    else if (skrip.FirstOrDefault(s => Metode(s) != null) is MonoBehaviour s)
        Metode(s).Invoke(s, Metode(s).GetParameters().Select(p => Convert.ChangeType(kata[1], p.ParameterType)).ToArray());
}
