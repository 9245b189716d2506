/*
 * Spawns one random pickup (rope, wood or can) at a random water height every 1 to 3 seconds. The
 * item goes in at the screen edge that the current at that height flows away from, so the wave
 * carries it across the screen. Each wave's current is read through its velocidadeOnda field,
 * which the waves themselves change over time.
 */
using UnityEngine;

public class GeradorItens : MonoBehaviour {
    public ItemLata lataPrefab;
    public ItemCorda cordaPrefab;
    public ItemMadeira madeiraPrefab;
    Onda onda1;
    Onda2 onda2;
    Onda3 onda3;
    Onda4 onda4;
    /// <summary>
    /// True while a spawn is scheduled; RandomizarItem clears it, so only one Invoke is ever
    /// pending.
    /// </summary>
    bool randomizou = false;

    // Start is called before the first frame update
    void Start() {
        onda1 = GameObject.Find("onda1").GetComponent<Onda>();
        onda2 = GameObject.Find("onda2").GetComponent<Onda2>();
        onda3 = GameObject.Find("onda3").GetComponent<Onda3>();
        onda4 = GameObject.Find("onda4").GetComponent<Onda4>();
        
    }

    // Update is called once per frame
    void Update() {
        if (!randomizou) {
            randomizou = true;
            Invoke("RandomizarItem", Random.Range(1f, 3f));
        }
    }

    

    void RandomizarItem() {
        randomizou = false;
        
        // The integer Range excludes its maximum, so rng is 0, 1 or 2: 0 is rope, 1 is wood, 2 is
        // a can.
        int rng = Random.Range(0,3);
        // altura runs from 96 to 319, covering the four 64-unit wave bands that ChecarLado checks.
        int altura = Random.Range(96,320);
        float lado = ChecarLado(altura);
        Vector3 posicao = new Vector3();
        // A sign of 1 means that band's current flows right, so the item starts at the left edge
        // (x 0); otherwise it starts at the right edge (x 640).
        if(lado == 1){
            posicao.x = 0f;
        } else {
            posicao.x = 640f;
        }
        posicao.y = altura;
        
        if(rng == 0){
            InstanciarCorda(posicao);
        } else if (rng == 1) {
            InstanciarMadeira(posicao);
        } else {
            InstanciarLata(posicao);
        }
    }
    
    /// <summary>
    /// Maps a height to its wave band and returns the sign of that band's speed. For example, 200
    /// falls in 160 to 223, so onda2 is used; anything from 288 up goes to onda4.
    /// </summary>
    float ChecarLado(int altura){
        if(altura>= 96 && altura < 160){
            return Mathf.Sign(onda1.velocidadeOnda);
        } else if (altura >= 160 && altura < 224) {
            return Mathf.Sign(onda2.velocidadeOnda);
        } else if (altura >= 224 && altura < 288) {
            return Mathf.Sign(onda3.velocidadeOnda);
        } else {
            return Mathf.Sign(onda4.velocidadeOnda);
        }
    }
    
    void InstanciarCorda(Vector3 posicao) {
        Instantiate(cordaPrefab, posicao, Quaternion.identity);
    }

    void InstanciarMadeira(Vector3 posicao) {
        Instantiate(madeiraPrefab, posicao, Quaternion.identity);
    }
    
    void InstanciarLata(Vector3 posicao) {
        Instantiate(lataPrefab, posicao, Quaternion.identity);
    }
}
