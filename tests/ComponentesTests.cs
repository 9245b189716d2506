/*
 * Tests the components of the "Componentes" scene through the static helpers in Jogo. Each test
 * first calls Iniciar to build the scene fresh, then Quadros to advance frames while holding the
 * given keys, then looks objects up by name or type and asserts on their state. The game is shared
 * by all tests, so every test depends on that restart instead of on what earlier tests left
 * behind.
 */
using System.Linq;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jogo;

public class ComponentesTests {
    /// <summary>
    /// These properties search the scene again on each read, so an assertion always sees the
    /// current state, including after a restart.
    /// </summary>
    static GameObject Personagem => GameObject.Find("Personagem");
    static ScoreManager Placar => Achar<ScoreManager>();
    /// <summary>
    /// Counts live objects named "Moeda" instead of holding references, so a destroyed coin simply
    /// drops out of the count.
    /// </summary>
    static int Moedas => Object.FindObjectsOfType<GameObject>().Count(g => g.name == "Moeda");

    [Fact]
    public void Destroyer_TiraAMoedaPeloEvento() {
        Iniciar("Componentes");
        Quadros(1);
        Assert.Equal(2, Moedas);
        Quadros(100, KeyCode.RightArrow);
        // Walking right for 100 frames removes exactly one of the two coins.
        Assert.Equal(1, Moedas);
    }

    [Fact]
    public void FollowTarget_SegueSoNoEixoEscolhido() {
        Iniciar("Componentes");
        Quadros(100, KeyCode.RightArrow);
        // The camera's x follows the character, while its y and z stay at 2 and -10.
        Assert.Equal(new Vector3(Personagem.transform.position.x, 2, -10), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void Reles_DisparamUmaVezPorContatoSoParaAsTagsDaLista() {
        Iniciar("Componentes");
        int pisadas = 0;
        // The listener counts every event raised by the component on "Pes", so the single count
        // after one frame is the first ground contact.
        Achar<OnCollisionEnter2DEvent>("Pes").OnEvent.AddListener(colisao => pisadas++);
        Quadros(1);
        Assert.Equal(1, pisadas);
        // Walking left for 150 frames leaves both coins in place.
        Quadros(150, KeyCode.LeftArrow);
        Assert.Equal(2, Moedas);
        Quadros(600, KeyCode.RightArrow);
        // Walking right for 600 frames removes both coins, and the score then reads 3.
        Assert.Equal((0, 3), (Moedas, Placar.score));
    }

    [Fact]
    public void Teclas_OnKeyACadaQuadroOnKeyDownEOnKeyUpUmaVez() {
        Iniciar("Componentes");
        int pulos = 0;
        Achar<PlayerController>().OnJump.AddListener(() => pulos++);
        Quadros(1);
        Placar.SetScore(5);
        // Space is held for five frames but the jump count rises by one, so a held key raises the
        // key-down event only once.
        Quadros(5, KeyCode.S, KeyCode.Space);
        Assert.True(GameObject.Find("Escudo"));
        Assert.Equal((5, 1), (Placar.score, pulos));
        Quadros(5);
        Assert.False(GameObject.Find("Escudo"));
        // The shield disappears and the score drops from 5 to 4 only after the keys are released.
        Assert.Equal((4, 1), (Placar.score, pulos));
    }

    [Fact]
    public void SendAxis_MandaOEixoMultiplicadoELimitado() {
        Iniciar("Componentes");
        var controle = Achar<PlayerController>();
        Quadros(1, KeyCode.LeftArrow);
        Assert.Equal(-1, controle.InputHorizontal);
        Achar<SendAxis>().multiplier = 0.5f;
        Quadros(1, KeyCode.D);
        Assert.Equal(0.5f, controle.InputHorizontal);
        // With a multiplier of 3 a full right input gives 1 × 3 = 3, which the limit brings back
        // down to 1.
        Achar<SendAxis>().multiplier = 3;
        Quadros(1, KeyCode.RightArrow);
        Assert.Equal(1, controle.InputHorizontal);
    }

    [Fact]
    public void PlayerController_AndaViraPulaNoChaoAvisaUmaVezEVaiComAPlataforma() {
        Iniciar("Componentes");
        var controle = Achar<PlayerController>();
        var avisos = new System.Collections.Generic.List<string>();
        controle.OnLand.AddListener(() => avisos.Add("chao"));
        controle.OnAir.AddListener(() => avisos.Add("ar"));
        controle.OnMoving.AddListener(() => avisos.Add("anda"));
        controle.OnStop.AddListener(() => avisos.Add("para"));
        controle.OnJump.AddListener(() => avisos.Add("pulo"));
        Assert.Equal(Color.blue, Personagem.GetComponent<MeshRenderer>().material.color);
        Quadros(51);
        // With no key held, x goes from 1 to about 1.49 after 51 frames.
        Assert.Equal(1.49f, Personagem.transform.position.x, 2);
        Quadros(100, KeyCode.LeftArrow);
        Assert.Equal(-1, Personagem.transform.localScale.x);
        Assert.True(Personagem.transform.position.x < 0.5f);
        Quadros(10);
        // After the keys are released, localScale.x stays at -1, so the character keeps facing the
        // last direction it walked.
        Assert.Equal(-1, Personagem.transform.localScale.x);
        Quadros(1, KeyCode.Space);
        Quadros(10);
        Quadros(1, KeyCode.Space);
        Assert.True(Personagem.transform.position.y > 1.9f);
        // Each state change is reported once, in this order, even though the keys are held over
        // many frames.
        Assert.Equal(new[] { "chao", "anda", "ar", "chao", "para", "pulo", "ar" }, avisos);
    }

    [Fact]
    public void PlayerMovement_AndaPelasSetasMaisDevagarNoMar() {
        Iniciar("Componentes");
        var remo = Achar<PlayerMovement>();
        Quadros(1);
        Assert.Equal(0.01f, remo.speed, 4);
        Quadros(100, KeyCode.RightArrow);
        Assert.Equal(0.02f, remo.speed, 4);
        // After 100 frames of moving right, speed has risen from 0.01 to 0.02 and the boat is at
        // about x = 8.2.
        Assert.Equal(8.2f, GameObject.Find("Barco").transform.position.x, 2);
    }

    [Fact]
    public void Placar_SomaNaoFicaNegativoEOTextoContaDeUmEmUm() {
        Iniciar("Componentes");
        Quadros(1);
        var custo = Achar<ScoreMaker>("Personagem");
        custo.MakeScore(3);
        Quadros(1);
        // MakeScore(3) sets the score to 3, but after one frame the text shows only 1, because it
        // counts up one step at a time.
        Assert.Equal("Moedas: 1", Achar<Text>("Pontos").text);
        Quadros(6);
        Assert.Equal("Moedas: 2", Achar<Text>("Pontos").text);
        custo.MakeScore();
        Quadros(20);
        // MakeScore() with no argument takes the score from 3 to 2, and after 20 frames the text
        // has settled at that value.
        Assert.Equal("Moedas: 2", Achar<Text>("Pontos").text);
        custo.MakeScore(-5);
        // Subtracting 5 from 2 gives 0 rather than -3 while negative scores are not allowed.
        Assert.Equal(0, Placar.score);
        Placar.alowNegative = true;
        custo.MakeScore();
        // Once negatives are allowed, MakeScore() with no argument takes 0 to -1.
        Assert.Equal(-1, Placar.score);

        Iniciar("Componentes");
        Achar<ScoreText>("Pontos").formatter = "";
        Quadros(1);
        // With an empty formatter, the text shows only the number.
        Assert.Equal("0", Achar<Text>("Pontos").text);
    }

    [Fact]
    public void Timer_ChamaDepoisDoInicioACadaRepeticaoEParaDesligado() {
        Iniciar("Componentes");
        GameObject gaivota = GameObject.Find("Gaivota");
        int chamadas = 0;
        gaivota.GetComponent<Timer>().OnEvent.AddListener(() => chamadas++);
        Quadros(49);
        Assert.Equal(0, chamadas);
        Quadros(1);
        // The first call comes on frame 50, not before it.
        Assert.Equal(1, chamadas);
        Quadros(100);
        Assert.Equal(2, chamadas);
        gaivota.SetActive(false);
        Quadros(200);
        // While the object is inactive, 200 frames pass without a call.
        Assert.Equal(2, chamadas);
        gaivota.SetActive(true);
        Quadros(50);
        // After reactivation the next call comes 50 frames later.
        Assert.Equal(3, chamadas);
    }

    [Fact]
    public void SetRandomPosition_PoeNaLinhaDeMinAMax() {
        Iniciar("Componentes");
        Quadros(50);
        Vector3 gaivota = GameObject.Find("Gaivota").transform.position;
        Assert.NotEqual(new Vector3(4, 5, 0), gaivota);
        // The position lies on the line y = 4 + x/4. For example x = 4 gives y = 5, which is the
        // starting point the previous assertion rules out.
        Assert.Equal(4 + gaivota.x / 4, gaivota.y, 4);
        Assert.Equal(0, gaivota.z);
    }

    [Fact]
    public void TileSet_MontaONivelDeBaixoParaCimaELimpaOAntigoJogandoOuEditando() {
        Iniciar("Componentes");
        Quadros(1);
        Transform nivel = GameObject.Find("Nivel").transform;
        Assert.Equal(12, nivel.childCount);
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Chao").transform.position);
        Assert.Equal(new Vector3(7, 1, 0), GameObject.Find("Mar").transform.position);
        Assert.Equal(new Vector3(1, 1, 0), Personagem.transform.position);
        var tecla = nivel.gameObject.AddComponent<OnKeyDown>();
        tecla.keyCode = KeyCode.Return;
        tecla.OnEvent.AddListener(nivel.GetComponent<TileSet>().LoadLevel);
        Quadros(1, KeyCode.Return);
        // Reloading through the key event still leaves 12 children, so the old tiles are removed
        // before the new ones are added.
        Assert.Equal(12, nivel.childCount);
        nivel.GetComponent<TileSet>().LoadLevel();
        Assert.Equal(12, nivel.childCount);
        // The last child sits at the sea's position.
        Assert.Equal(new Vector3(7, 1, 0), nivel.GetChild(11).position);
    }

    [Fact]
    public void UVSpan_RolaATexturaDoFundo() {
        Iniciar("Componentes");
        Quadros(50);
        // After 50 frames the background texture has scrolled by 0.1 along x.
        Assert.Equal(0.1f, Achar<MeshRenderer>("Fundo").material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void InspetorDoPoligono_MostraUmCampoPorPontoEDevolveOsPontos() {
        Iniciar("Componentes");
        var casco = Achar<PolygonCollider2D>("Barco");
        EditorGUILayout.drawn.Clear();
        Editor.CreateEditor(casco.GetComponent<PolygonCollider2DManualPoins>()).OnInspectorGUI();
        // One field is drawn per polygon point, labeled by its index, so a collider with four
        // points gives four fields.
        Assert.Equal(new[] { "0", "1", "2", "3" }, EditorGUILayout.drawn);
        Assert.Contains(casco, EditorUtility.dirty);
        Assert.Equal(new Vector2(0.2f, -0.2f), casco.points[2]);
    }
}
