using UnityEngine;
using Xunit;

// The engine stand-in keeps one running game, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes the start builds, as the start does.</summary>
static class Jogo {
    public static void Iniciar(string cena = "Cena1") {
        Cenas.Registrar();
        EngineHost.Start(cena);
    }

    public static void Quadros(int quantos, params KeyCode[] teclas) {
        EngineHost.Hold(teclas);
        EngineHost.RunFrames(quantos);
    }

    public static T Achar<T>(string nome = null) where T : Component =>
        nome == null ? Object.FindObjectOfType<T>() : GameObject.Find(nome).GetComponent<T>();

    public static Vector2 Posicao => GameObject.Find("jogador").transform.position;

    /// <summary>Puts a clone of the spawner's prefab at the point, as the spawner does.</summary>
    public static GameObject Soltar(Component prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity).gameObject;
}
