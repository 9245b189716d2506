// The components scene, third in build order: the kit of generic components wired into one short
// level that TileSet reads from componentes.txt (ground and a moving platform on the platform layer,
// coins, a sea patch tagged "Mar", the player's code P).
using System;
using System.IO;
using UnityEditor.Events;
using UnityEngine;

public static partial class Cenas {
    const int Plataforma = 8;
    static readonly string[] Mostrados = { "Barco", "Gaivota", "Escudo" };

    static void Componentes() {
        var placar = Objeto("Placar").AddComponent<ScoreManager>();
        var pontos = Objeto("Pontos").AddComponent<ScoreText>();
        pontos.score = placar;
        pontos.formatter = "Moedas: {0}";
        pontos.updateTime = 0.1f;

        GameObject personagem = Objeto("Personagem");
        personagem.tag = "Player";
        personagem.AddComponent<BoxCollider2D>();
        personagem.AddComponent<MeshRenderer>();
        var controle = personagem.AddComponent<PlayerController>();
        controle.platformLayers = 1 << Plataforma;
        var eixo = personagem.AddComponent<SendAxis>();
        eixo.axisName = "Horizontal";
        eixo.OnEvent.AddListener(valor => controle.InputHorizontal = valor);
        var pulo = personagem.AddComponent<OnKeyDown>();
        pulo.keyCode = KeyCode.Space;
        pulo.OnEvent.AddListener(controle.Jump);
        GameObject pes = Objeto("Pes", pai: personagem);
        var pe = pes.AddComponent<BoxCollider2D>();
        pe.size = new Vector2(0.8f, 0.1f);
        pe.offset = new Vector2(0, -0.45f);
        controle.feetCollider = pe;
        pes.AddComponent<OnCollisionEnter2DEvent>().OnEvent.AddListener(controle.OnFeetCollisionEnter);
        pes.AddComponent<OnCollisionExit2DEvent>().OnEvent.AddListener(controle.OnFeetCollisionExit);
        // The shield shows while S is held, and letting it go costs a coin.
        GameObject escudo = Objeto("Escudo", pai: personagem);
        escudo.SetActive(false);
        var segura = personagem.AddComponent<OnKey>();
        segura.keyCode = KeyCode.S;
        segura.OnEvent.AddListener(escudo.SetActive);
        var custo = personagem.AddComponent<ScoreMaker>();
        custo.defaultScore = -1;
        var solta = personagem.AddComponent<OnKeyUp>();
        solta.keyCode = KeyCode.S;
        solta.OnEvent.AddListener(custo.MakeScore);
        // As a network host does for its local player.
        controle.OnStartLocalPlayer();

        GameObject camera = Objeto("Main Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        var segue = camera.AddComponent<FollowTarget>();
        segue.target = personagem.transform;
        segue.applyToX = true;
        GameObject fundo = Objeto("Fundo", pai: camera);
        fundo.AddComponent<MeshRenderer>();
        fundo.AddComponent<UVSpan>().speed = new Vector2(0.1f, 0);

        GameObject gaivota = Objeto("Gaivota", 4, 5);
        var voo = gaivota.AddComponent<SetRandomPosition>();
        voo.min = new Vector2(0, 4);
        voo.max = new Vector2(8, 6);
        var relogio = gaivota.AddComponent<Timer>();
        relogio.startTime = 1;
        relogio.repeatTime = 2;
        relogio.OnEvent.AddListener(voo.Randomize);

        GameObject barco = Objeto("Barco", 7, 1);
        barco.AddComponent<PolygonCollider2DManualPoins>().GetComponent<PolygonCollider2D>().points =
            new[] { new Vector2(-0.3f, 0), new Vector2(0.3f, 0), new Vector2(0.2f, -0.2f), new Vector2(-0.2f, -0.2f) };
        var remo = barco.AddComponent<PlayerMovement>();
        remo.speed = 0.02f;
        remo.delay = 0.01f;

        GameObject chao = Tile("Chao");
        chao.layer = Plataforma;
        GameObject plataforma = Tile("Plataforma");
        plataforma.layer = Plataforma;
        plataforma.AddComponent<Rigidbody2D>().velocity = new Vector2(0.5f, 0);
        GameObject moeda = Tile("Moeda", true);
        moeda.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        var pega = moeda.AddComponent<OnTriggerEnter2DEvent>();
        pega.tags = new[] { "Player" };
        var vale = moeda.AddComponent<ScoreMaker>();
        vale.defaultScore = 1;
        UnityEventTools.AddVoidPersistentListener(pega.OnEvent, vale.MakeScore);
        UnityEventTools.AddVoidPersistentListener(pega.OnEvent, moeda.AddComponent<Destroyer>().Destroy);
        // Crossing the sea is worth a coin too.
        GameObject mar = Tile("Mar", true);
        mar.tag = "Mar";
        var sai = mar.AddComponent<OnTriggerExit2DEvent>();
        sai.tags = new[] { "Player" };
        var travessia = mar.AddComponent<ScoreMaker>();
        travessia.defaultScore = 1;
        UnityEventTools.AddVoidPersistentListener(sai.OnEvent, travessia.MakeScore);

        var nivel = Objeto("Nivel").AddComponent<TileSet>();
        nivel.player = personagem.transform;
        nivel.playerCode = 'P';
        nivel.level = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "componentes.txt")));
        nivel.tileSet = new[] {
            new TileSet.Tile { name = "chao", code = '#', prefab = chao },
            new TileSet.Tile { name = "plataforma", code = '=', prefab = plataforma },
            new TileSet.Tile { name = "moeda", code = 'o', prefab = moeda },
            new TileSet.Tile { name = "mar", code = '~', prefab = mar },
        };
    }

    /// <summary>A prefab one unit square, its collider centred.</summary>
    static GameObject Tile(string nome, bool gatilho = false) {
        GameObject tile = EngineHost.Prefab(Objeto(nome));
        tile.AddComponent<BoxCollider2D>().isTrigger = gatilho;
        return tile;
    }
}
