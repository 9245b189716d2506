/*
 * Drives the first scene through the Jogo helpers and asserts on what the player sees. Each test
 * starts with Iniciar, then Quadros advances a number of frames, optionally with one key held.
 * Achar finds components by type and object name, and Soltar drops an item prefab at a point. The
 * asserts read the player's Posicao, animator state names, slider values, UI text, sprite names
 * and which panels are active. Timings are counted in frames: the clock shows 119 after 50 frames,
 * so 50 frames make one second, and the player moves 2 units per frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jogo;

public class Cena1Tests {
    /// <summary>
    /// The animator on the object named jogador; its state string names the current animation.
    /// </summary>
    static Animator Animacao => Achar<Animator>("jogador");
    static PlayerInput Input => Achar<PlayerInput>();
    /// <summary>
    /// Counts only active objects, since FindObjectsOfType skips inactive ones, so an item that is
    /// collected, eaten or removed drops out of the count.
    /// </summary>
    static int Itens => Object.FindObjectsOfType<GameObject>().Count(g => g.CompareTag("Item"));
    /// <summary>
    /// GameObject.Find returns only active objects, so this is false both for a hidden panel and
    /// for a missing one.
    /// </summary>
    static bool Ativo(string nome) => GameObject.Find(nome) != null;

    [Fact]
    public void Instrucoes_AbremAJanelaEReturnComecaACena1() {
        // With a null scene the run opens on the instructions, and one frame with Return held
        // loads Cena1 in a 640 by 416 window.
        Iniciar(null);
        Quadros(1, KeyCode.Return);
        Assert.Equal((640, 416), (Screen.width, Screen.height));
        Assert.Equal("Cena1", EngineHost.sceneName);
    }

    [Fact]
    public void Setas_AndamComAnimacaoDentroDaAreaEEscapeSai() {
        Iniciar();
        // From x 320, ten frames at 2 units per frame reach 340.
        Quadros(10, KeyCode.RightArrow);
        Assert.Equal(new Vector2(340, 32), Posicao);
        Assert.Equal("AndandoDireita", Animacao.state);
        // Two hundred frames would carry the player 400 units left, so x stops at the left limit
        // of 0.
        Quadros(200, KeyCode.LeftArrow);
        Assert.Equal(new Vector2(0, 32), Posicao);
        Quadros(40, KeyCode.UpArrow);
        Assert.True(Input.dentroDagua);
        Assert.Equal("AndandoCimaAgua", Animacao.state);
        Quadros(1, KeyCode.Escape);
        Assert.True(EngineHost.quitRequested);
    }

    /// <summary>
    /// Each lane's current is a different type, so dynamic lets one expression read velocidadeOnda
    /// from any of them; any number other than 1 to 3 means lane 4.
    /// </summary>
    static dynamic Onda(int faixa) => faixa switch {
        1 => Achar<Onda>("onda1"), 2 => (dynamic)Achar<Onda2>("onda2"), 3 => Achar<Onda3>("onda3"), _ => Achar<Onda4>("onda4")
    };

    [Fact]
    public void Correntes_LevamJogadorEItensEMudamAoAcasoEspelhandoAOnda() {
        Iniciar();
        Quadros(1);
        var gerador = Achar<GeradorItens>();
        for (int faixa = 1; faixa <= 4; faixa++) {
            // The lane centres are 64 * lane + 48, which gives 112, 176, 240 and 304.
            float y = 64 * faixa + 48, velocidade = Onda(faixa).velocidadeOnda;
            GameObject.Find("jogador").transform.position = new Vector3(320, y);
            Input.posicao = new Vector2(320, y);
            GameObject item = Soltar(gerador.madeiraPrefab, 100, y);
            Quadros(1);
            // After one frame, both the player and the item have moved by exactly that lane's
            // velocity.
            Assert.Equal(320 + velocidade, Posicao.x, 3);
            Assert.Equal(100 + velocidade, item.transform.position.x, 3);
        }
        // The speeds before the loop; a later sign change against these counts as a flip.
        float[] inicial = Enumerable.Range(1, 4).Select(f => (float)Onda(f).velocidadeOnda).ToArray();
        int viradas = 0;
        for (int quadro = 0; quadro < 2000; quadro++) {
            Quadros(1);
            for (int faixa = 1; faixa <= 4; faixa++) {
                float velocidade = Onda(faixa).velocidadeOnda;
                Animator porCima = Achar<Animator>("ondaPorCima" + faixa);
                bool virou = Mathf.Sign(velocidade) != Mathf.Sign(inicial[faixa - 1]);
                // The overlay's x scale mirrors the current: -1 once its sign has flipped, 1
                // otherwise.
                Assert.Equal(virou ? -1 : 1, porCima.transform.localScale.x);
                // Only a speed that has changed is checked, because a lane keeps its starting
                // speed until the first random change.
                if (velocidade != inicial[faixa - 1]) {
                    Assert.Equal(Mathf.Abs(velocidade), porCima.speed);
                    Assert.InRange(Mathf.Abs(velocidade), 1, 2.5f);
                }
                if (virou) viradas++;
            }
        }
        // The fixed random seed makes the 2000 frames repeat on every run, so this proves at least
        // one flip happens within them.
        Assert.True(viradas > 0);
    }

    [Fact]
    public void Areia_SaindoDaAguaFicaParadoEForaDaAgua() {
        Iniciar();
        Quadros(40, KeyCode.UpArrow);
        Quadros(24, KeyCode.DownArrow);
        // Forty frames up and 24 down end on y 64, on the sand and out of the water, with the
        // idle-down animation.
        Assert.Equal(64, Posicao.y);
        Assert.Equal("IdleBaixo", Animacao.state);
        Assert.False(Input.dentroDagua);
    }

    [Fact]
    public void Gerador_SoltaUmItemACada1a3SegundosNaBordaDeOndeVemACorrente() {
        Iniciar();
        int ultimo = 0;
        var vistos = new System.Collections.Generic.HashSet<GameObject>();
        for (int quadro = 1; vistos.Count < 3; quadro++) {
            Quadros(1);
            // vistos.Add inside the filter both marks an item as seen and picks only one that is
            // new, so each item is timed once.
            GameObject item = Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.CompareTag("Item") && vistos.Add(g));
            if (item == null) continue;
            // Between 50 and 150 frames is 1 to 3 seconds. ultimo starts at 0, so the first item
            // must also appear within that window.
            Assert.InRange(quadro - ultimo, 50, 150);
            ultimo = quadro;
            float y = item.transform.position.y;
            // The thresholds 160, 224 and 288 map an item's y to lanes 1 to 4.
            float velocidade = Onda(y < 160 ? 1 : y < 224 ? 2 : y < 288 ? 3 : 4).velocidadeOnda;
            // An item enters at x 0 when its lane's current is zero or flows right, and at 640
            // when it flows left.
            Assert.Equal(velocidade >= 0 ? 0 : 640, item.transform.position.x);
        }
    }

    [Fact]
    public void Inventario_GuardaNoPrimeiroEspacoLivreCheioDeixaBoiarEItensQueSaemSomem() {
        Iniciar();
        Quadros(1);
        var gerador = Achar<GeradorItens>();
        // Point (320, 32) is the player's starting position, so the item is picked up on the next
        // frame.
        Soltar(gerador.madeiraPrefab, 320, 32);
        Quadros(1);
        Assert.Equal("madeira", Achar<Image>("Slot1").sprite.name);
        Assert.Equal("vazio", Achar<Image>("Slot2").sprite.name);
        Soltar(gerador.cordaPrefab, 320, 32);
        Soltar(gerador.madeiraPrefab, 320, 32);
        Soltar(gerador.cordaPrefab, 320, 32);
        Quadros(1);
        // Slots fill in pickup order; the fourth item finds all three slots full.
        Assert.Equal(new[] { "madeira", "corda", "madeira" }, new[] { 1, 2, 3 }.Select(i => Achar<Image>("Slot" + i).sprite.name));
        Quadros(5);
        // Five frames later, the uncollected rope is the only item left in the scene.
        Assert.Equal(1, Itens);
        // An item dropped at x 639, at the right edge, still exists for one frame and is gone
        // after the next.
        Soltar(gerador.lataPrefab, 639, 100);
        Quadros(1);
        Assert.Equal(2, Itens);
        Quadros(1);
        Assert.Equal(1, Itens);
    }

    [Fact]
    public void Lata_AliviaAFomeEmDoisAteDez() {
        Iniciar();
        Quadros(1);
        var fome = Achar<Slider>("SliderFome");
        fome.value = 5;
        Soltar(Achar<GeradorItens>().lataPrefab, 320, 32);
        Quadros(1);
        // The can raises hunger from 5 to 7 and is consumed, not stored.
        Assert.Equal(7, fome.value, 1);
        Assert.Equal(0, Itens);
        fome.value = 9;
        Achar<FomeController>().RetardarFome();
        // From 9, a +2 relief stops at the cap of 10.
        Assert.Equal(10, fome.value);
    }

    [Fact]
    public void Jangada_RecebeOQueOJogadorTrazEVenceComTudo() {
        Iniciar();
        Quadros(1);
        var gerador = Achar<GeradorItens>();
        Soltar(gerador.madeiraPrefab, 320, 32);
        Soltar(gerador.madeiraPrefab, 320, 32);
        Soltar(gerador.cordaPrefab, 320, 32);
        // After 121 frames to the right, the player has handed all three carried items to the
        // raft, emptying slot 1.
        Quadros(121, KeyCode.RightArrow);
        var jangada = Achar<Jangada>();
        Assert.Equal((2, 1), (jangada.madeiraTotal, jangada.cordaTotal));
        Assert.Equal("vazio", Achar<Image>("Slot1").sprite.name);
        Assert.Equal("2", Achar<Text>("madeiraText").text);
        for (int i = 0; i < 4; i++) jangada.AdicionarCorda();
        // The totals reach 2 + 8 = 10 wood and 1 + 4 = 5 rope, which the next frame turns into the
        // win panel.
        for (int i = 0; i < 8; i++) jangada.AdicionarMadeira();
        Quadros(1);
        Assert.True(Ativo("PainelWin"));
        Assert.False(Ativo("HUD"));
        Assert.False(Ativo("PainelGameOver"));
    }

    [Fact]
    public void Jangada_LimitaOsTotaisEMudaDeSprite() {
        Iniciar();
        Quadros(1);
        var jangada = Achar<Jangada>();
        string Sprite() => jangada.GetComponent<SpriteRenderer>().sprite.name;
        for (int i = 0; i < 5; i++) jangada.AdicionarMadeira();
        // Five wood and no rope leave the empty sprite, and so does adding one rope.
        Assert.Equal("jangadaVazia", Sprite());
        jangada.AdicionarCorda();
        Assert.Equal("jangadaVazia", Sprite());
        jangada.AdicionarMadeira();
        // The sixth wood, with one rope, switches to the half-built sprite.
        Assert.Equal("jangadaSemiPronta", Sprite());
        for (int i = 0; i < 9; i++) jangada.AdicionarCorda();
        for (int i = 0; i < 9; i++) jangada.AdicionarMadeira();
        // Nine more of each are clipped to 10 wood and 5 rope.
        Assert.Equal((10, 5), (jangada.madeiraTotal, jangada.cordaTotal));
        Assert.Equal("jangadaCompleta", Sprite());
    }

    [Fact]
    public void Placar_MostraOsTotaisDaJangada() {
        Iniciar();
        Quadros(1);
        Achar<Jangada>().AdicionarCorda();
        Quadros(1);
        Assert.Equal(("0", "1"), (Achar<Text>("madeiraText").text, Achar<Text>("cordaText").text));
    }

    [Fact]
    public void Fome_ChegandoAZeroAcabaOJogo() {
        Iniciar();
        Quadros(1);
        // A hunger of 0.1 outlasts 49 frames but runs out within 51, showing the game-over panel
        // with its animation.
        Achar<Slider>("SliderFome").value = 0.1f;
        Quadros(49);
        Assert.False(Ativo("PainelGameOver"));
        Quadros(2);
        Assert.True(Ativo("PainelGameOver"));
        Assert.False(Ativo("HUD"));
        Assert.Equal("mortenativo", Achar<Animator>("PainelGameOver").state);
    }

    [Fact]
    public void Frio_CaiMaisDepressaNaAguaAFogueiraAqueceEZeroAcabaOJogo() {
        Iniciar();
        var termometro = Achar<Slider>("Termometro");
        Quadros(50);
        // On sand the thermometer loses 0.08 in 50 frames, falling to 9.92.
        Assert.Equal(9.92f, termometro.value, 3);
        Quadros(110, KeyCode.LeftArrow);
        termometro.value = 5;
        Quadros(50);
        // After 110 frames to the left, the same 50 frames raise the value from 5 to 5.4.
        Assert.Equal(5.4f, termometro.value, 3);
        Quadros(40, KeyCode.UpArrow);
        float naAgua = termometro.value;
        Quadros(50);
        // In the water it loses 0.24 per 50 frames, three times the rate on sand.
        Assert.Equal(naAgua - 0.24f, termometro.value, 3);
        termometro.value = 0.01f;
        Quadros(3);
        Assert.True(Ativo("PainelGameOver"));
    }

    [Fact]
    public void Relogio_ContaDoisMinutosEReturnRecomecaOuVoltaAoInicio() {
        Iniciar();
        Quadros(50);
        Assert.Equal("119", Achar<Text>("TimerNativo").text);
        // With hunger and cold stopped, only the clock can end the game.
        Achar<FomeController>().velocidadeFome = 0;
        Achar<ThermoController>().velocidadeTermometro = 0;
        Quadros(5949);
        Assert.False(Ativo("PainelGameOver"));
        // 50 + 5949 frames are not enough, and two more reach 6000 frames, or 120 seconds.
        Quadros(2);
        Assert.True(Ativo("PainelGameOver"));
        Quadros(1, KeyCode.Return);
        // Return on the game-over panel restarts with the clock back at 120.
        Assert.Equal("120", Achar<Text>("TimerNativo").text);
        Quadros(1);
        var jangada = Achar<Jangada>();
        for (int i = 0; i < 10; i++) {
            jangada.AdicionarMadeira();
            jangada.AdicionarCorda();
        }
        Quadros(121, KeyCode.RightArrow);
        Assert.True(Ativo("PainelWin"));
        Quadros(1, KeyCode.Return);
        // Return on the win panel goes back to the instructions scene.
        Assert.Equal("Instrucoes", EngineHost.sceneName);
    }

    [Fact]
    public void MoverVertical_DaPassosDentroDe0a320Parado() {
        Iniciar();
        Quadros(1);
        var movimento = Achar<PlayerMovimento>();
        movimento.MoverVertical(1);
        // One step from (320, 32) moves 2 units up and sets the idle-up animation.
        Assert.Equal(new Vector2(320, 34), Posicao);
        Assert.Equal("IdleCima", Animacao.state);
        for (int i = 0; i < 150; i++) movimento.MoverVertical(1);
        // A further 150 steps would reach y 334, so y stops at the top limit of 320.
        Assert.Equal(320, Posicao.y);
        Input.dentroDagua = true;
        for (int i = 0; i < 170; i++) movimento.MoverVertical(-1);
        // From 320, 170 steps down would reach -20, so y stops at 0, with the animation chosen by
        // the water flag.
        Assert.Equal(0, Posicao.y);
        Assert.Equal("IdleBaixoAgua", Animacao.state);
    }

    [Fact]
    public void PlayerMovimento_EncurtaOPassoNaDireitaEEmCimaECancelaNaEsquerdaEEmBaixo() {
        Iniciar();
        Quadros(1);
        var movimento = Achar<PlayerMovimento>();
        movimento.Mover(new Vector3(310, 300));
        // The target (630, 332) is beyond the limits, so the move is shortened to (624, 320).
        Assert.Equal(new Vector2(624, 320), Posicao);
        Assert.Equal(new Vector2(624, 320), Input.posicao);
        movimento.Mover(new Vector3(-630, -330));
        // From there, (-6, -10) falls below 0 on both axes, so the move is cancelled and the
        // player stays put.
        Assert.Equal(new Vector2(624, 320), Posicao);
    }

    [Fact]
    public void Turno_NaVoltaAAreiaOJogadorAndaSozinhoAte320_32ComFomeEFrioParados() {
        Iniciar();
        Quadros(60, KeyCode.RightArrow);
        Quadros(40, KeyCode.UpArrow);
        Quadros(24, KeyCode.DownArrow);
        Vector2 saida = Posicao;
        float fome = Achar<Slider>("SliderFome").value, frio = Achar<Slider>("Termometro").value;
        Quadros(10, KeyCode.RightArrow);
        // Back on the sand, held keys are ignored and the player steps 2 units on each axis toward
        // (320, 32), while hunger and cold stay frozen.
        Assert.Equal(saida + new Vector2(-20, -20), Posicao);
        Assert.Equal("AndandoEsquerda", Animacao.state);
        Assert.Equal((fome, frio), (Achar<Slider>("SliderFome").value, Achar<Slider>("Termometro").value));
        Quadros(100);
        // Once the player arrives, input and the hunger drain resume; five frames up move y from
        // 32 to 42.
        Assert.Equal(new Vector2(320, 32), Posicao);
        Assert.Equal(new Vector2(320, 32), Input.posicao);
        Assert.Equal("IdleBaixo", Animacao.state);
        Quadros(5, KeyCode.UpArrow);
        Assert.Equal(new Vector2(320, 42), Posicao);
        Assert.True(Achar<Slider>("SliderFome").value < fome);
    }
}
