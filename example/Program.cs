// The start: does the engine player's part and no more. It registers the scenes, starts the first
// (or the one the argument names), then for each line of standard input holds the keys the line
// names for the number of frames it ends with, and prints one line of what the screen shows.
using System;
using System.Linq;
using UnityEngine;

Cenas.Registrar();
EngineHost.Start(args.Length > 0 ? args[0] : null);
for (string linha; !EngineHost.quitRequested && (linha = Console.ReadLine()) != null;) {
    string[] palavras = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    KeyCode[] teclas = palavras.SkipLast(1)
        .Select(p => Enum.TryParse(p, out KeyCode tecla) && Enum.IsDefined(tecla) ? tecla : KeyCode.None).ToArray();
    if (palavras.Length == 0 || !int.TryParse(palavras[^1], out int quadros) || quadros < 0 || teclas.Contains(KeyCode.None)) {
        Console.Error.WriteLine($"linha ignorada: \"{linha}\" (esperado: nomes de teclas e um número de quadros, ex.: RightArrow UpArrow 40)");
        continue;
    }
    EngineHost.Hold(teclas);
    EngineHost.RunFrames(quadros);
    Console.WriteLine(Cenas.Tela());
}
