// Loads the level and plays it from standard input, a line at a time. "N KEY KEY ..." holds those keys
// (Space, A, D, W, S, Escape) for N frames of 1/60 s; "N" alone runs N frames with no key. It ends at the end of
// input or when a script calls Application.Quit.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Level.Load();
bool running = true;
string line;
while (running && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || !int.TryParse(words[0], out int frames) || words.Skip(1).Any(w => !Enum.GetNames<KeyCode>().Contains(w)))
    {
        Console.WriteLine($"cannot read \"{line}\": write N KEY KEY ...");
        continue;
    }
    KeyCode[] keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
    for (int i = 0; i < frames && running; i++) running = SceneManager.RunFrame(1f / 60, keys);

    Console.WriteLine($"t = {Time.time:F2}");
    foreach (GameObject o in SceneManager.liveObjects)
    {
        Console.WriteLine($"  {o.name} {o.transform.position}");
        AudioSource sonido = o.GetComponent<AudioSource>();
        if (sonido != null) Console.WriteLine($"    sonido {sonido.clip?.name ?? "-"} {(sonido.isPlaying ? "suena" : "parado")}");
    }
    GameObject jugador = GameObject.FindGameObjectWithTag("Player");
    Movimiento movimiento = jugador.GetComponent<Movimiento>();
    Console.WriteLine($"  vidas {movimiento.vidas} (SaludJugador {jugador.GetComponent<SaludJugador>().vidas}), material {movimiento.characterRenderer.material?.name ?? "-"}");
}
