// The scenes of the build, in build order, made in code as the engine's scene files would hold them
// (no scene file is written), and the line that tells what the screen shows. Art and sound are blank
// named placeholders.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Cenas {
    public static void Registrar() => EngineHost.RegisterScenes(("Instrucoes", Instrucoes), ("Cena1", Cena1), ("Componentes", Componentes));

    static void Instrucoes() => Objeto("Instrucoes").AddComponent<InstructionsScreen>();

    /// <summary>The sand below four sea lanes 64 high from y 96, on a 640 by 416 screen of 16-unit tiles.</summary>
    static void Cena1() {
        GameObject jogador = Objeto("jogador", 320, 32);
        jogador.tag = "Player";
        var input = jogador.AddComponent<PlayerInput>();
        var movimento = jogador.AddComponent<PlayerMovimento>();
        input.playerMovimento = movimento;
        movimento.playerInput = input;
        input.numTilesHorizontais = 40;
        input.numTilesVerticais = 26;
        input.tamanhoTile = 16;
        input.velocidadeHorizontal = 2;
        input.velocidadeVertical = 2;
        input.musica = new AudioClip("musica", 60);
        input.item = new AudioClip("item", 0.5f);
        input.gameover = new AudioClip("gameover", 3);
        input.mar = new AudioClip("mar", 5);
        input.handitems = new AudioClip("handitems", 1);
        input.winscreen = new AudioClip("winscreen", 3);
        var inventario = jogador.AddComponent<Inventario>();
        inventario.spriteVazio = new Sprite("vazio");
        inventario.spriteMadeira = new Sprite("madeira");
        inventario.spriteCorda = new Sprite("corda");
        var finisher = jogador.AddComponent<GameFinisher>();
        jogador.AddComponent<TurnoControl>();
        jogador.AddComponent<Animator>();
        jogador.AddComponent<AudioSource>();
        Caixa(jogador, 16, 16);

        Objeto("Main Camera", 320, 208).AddComponent<AudioSource>();

        GameObject areia = Objeto("Areia");
        Caixa(areia, 640, 96);
        var praia = areia.AddComponent<Areia>();
        praia.playerMovimento = movimento;
        praia.playerInput = input;

        System.Type[] correntes = { typeof(Onda), typeof(Onda2), typeof(Onda3), typeof(Onda4) };
        float[] velocidades = { 1, -1.5f, 1.2f, -2 };
        for (int i = 0; i < 4; i++) {
            GameObject faixa = Objeto("onda" + (i + 1), 0, 96 + 64 * i);
            Caixa(faixa, 640, 64);
            dynamic onda = faixa.AddComponent(correntes[i]);
            onda.playerMovimento = movimento;
            onda.playerInput = input;
            onda.velocidadeOnda = velocidades[i];
            Objeto("ondaPorCima" + (i + 1), 320, 96 + 64 * i).AddComponent<Animator>();
        }

        GameObject objetoJangada = Objeto("Jangada", 560, 0);
        Caixa(objetoJangada, 64, 64);
        objetoJangada.AddComponent<SpriteRenderer>().sprite = new Sprite("jangadaVazia");
        objetoJangada.AddComponent<AudioSource>();
        var jangada = objetoJangada.AddComponent<Jangada>();
        jangada.player = jogador;
        jangada.madeiraMaxima = 10;
        jangada.cordaMaxima = 5;
        jangada.jangadaSemiPronta = new Sprite("jangadaSemiPronta");
        jangada.jangadaCompleta = new Sprite("jangadaCompleta");

        var gerador = Objeto("GeradorItens").AddComponent<GeradorItens>();
        gerador.lataPrefab = Item<ItemLata>("ItemLata");
        gerador.cordaPrefab = Item<ItemCorda>("ItemCorda");
        gerador.madeiraPrefab = Item<ItemMadeira>("ItemMadeira");

        GameObject hud = Objeto("HUD");
        var placar = hud.AddComponent<AtualizaScore>();
        placar.jangada = jangada;
        placar.madeiraText = Texto(Objeto("madeiraText", pai: hud), "0");
        placar.cordaText = Texto(Objeto("cordaText", pai: hud), "0");
        Texto(Objeto("TimerNativo", pai: hud), "120");
        var fome = Barra(Objeto("SliderFome", pai: hud)).gameObject.AddComponent<FomeController>();
        fome.playerInput = input;
        fome.fome = fome.GetComponent<Slider>();
        fome.velocidadeFome = -0.1f;
        var termometro = Barra(Objeto("Termometro", pai: hud)).gameObject.AddComponent<ThermoController>();
        termometro.playerInput = input;
        termometro.termometro = termometro.GetComponent<Slider>();
        termometro.velocidadeTermometro = -0.08f;
        for (int i = 1; i <= 3; i++)
            Objeto("Slot" + i, pai: Objeto("InventorySlot" + i, pai: hud)).AddComponent<Image>().sprite = inventario.spriteVazio;

        GameObject fogo = Objeto("fogueira", 64, 0);
        Caixa(fogo, 64, 64);
        fogo.AddComponent<fogueira>().thermoController = termometro;

        GameObject tela = Objeto("TelaWinLose");
        GameObject painelGameOver = Objeto("PainelGameOver", pai: tela);
        finisher.animatorGameOver = painelGameOver.AddComponent<Animator>();
        Texto(painelGameOver, "Fim de jogo! Return recomeça");
        Return(painelGameOver).AddListener(finisher.RestartGame);
        painelGameOver.SetActive(false);
        GameObject painelWin = Objeto("PainelWin", pai: tela);
        Texto(painelWin, "A jangada está pronta! Return volta ao início");
        Return(painelWin).AddListener(painelWin.AddComponent<ReloadScene>().Reinicou);
        painelWin.SetActive(false);
    }

    static GameObject Objeto(string nome, float x = 0, float y = 0, GameObject pai = null) {
        var objeto = new GameObject(nome);
        objeto.transform.SetParent(pai?.transform);
        objeto.transform.position = new Vector3(x, y);
        return objeto;
    }

    /// <summary>A box from the object's position up and to the right, as its tiles are drawn.</summary>
    static void Caixa(GameObject objeto, float largura, float altura) {
        var caixa = objeto.AddComponent<BoxCollider2D>();
        caixa.size = new Vector2(largura, altura);
        caixa.offset = caixa.size / 2;
    }

    static T Item<T>(string nome) where T : Component {
        GameObject item = Objeto(nome);
        item.tag = "Item";
        Caixa(item, 16, 16);
        var componente = item.AddComponent<T>();
        EngineHost.Prefab(item);
        return componente;
    }

    static Text Texto(GameObject objeto, string texto) {
        var text = objeto.AddComponent<Text>();
        text.text = texto;
        return text;
    }

    static Slider Barra(GameObject objeto) {
        var barra = objeto.AddComponent<Slider>();
        barra.maxValue = 10;
        barra.value = 10;
        return barra;
    }

    static UnityEvent Return(GameObject painel) {
        var tecla = painel.AddComponent<OnKeyDown>();
        tecla.keyCode = KeyCode.Return;
        return tecla.OnEvent;
    }

    /// <summary>The scene, the window, every text, bar and inventory image shown, the players and the
    /// components scene's moving parts, and how many items float.</summary>
    public static string Tela() {
        var partes = new List<string> { EngineHost.sceneName };
        if (Screen.width > 0) partes.Add($"janela {Screen.width}x{Screen.height}");
        partes.AddRange(Object.FindObjectsOfType<Text>().Select(t => $"{t.name}: {t.text}"));
        partes.AddRange(Object.FindObjectsOfType<Slider>().Select(s => $"{s.name}: {s.value.ToString("0.00", CultureInfo.InvariantCulture)}"));
        partes.AddRange(Object.FindObjectsOfType<Image>().Select(i => $"{i.name}: {(i.sprite ? i.sprite.name : "-")}"));
        foreach (GameObject jogador in Object.FindObjectsOfType<GameObject>().Where(g => g.CompareTag("Player") || Mostrados.Contains(g.name))) {
            string estado = jogador.GetComponent<Animator>()?.state;
            var input = jogador.GetComponent<PlayerInput>();
            partes.Add($"{jogador.name} em {(Vector2)jogador.transform.position}{(estado == null ? "" : ", " + estado)}"
                + (input ? (input.dentroDagua ? ", na água" : ", na areia") : ""));
        }
        if (Object.FindObjectOfType<GeradorItens>())
            partes.Add("itens a boiar: " + Object.FindObjectsOfType<GameObject>().Count(g => g.CompareTag("Item")));
        return string.Join(" | ", partes);
    }
}
