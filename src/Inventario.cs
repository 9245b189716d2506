/*
 * Holds the player's three carried items as ints, using 0 for an empty slot. Each slot is mirrored
 * in a UI image found by name at Start. Pickups fill slots through AdicionarItem. The raft calls
 * UsarItens and then RemoverItens, so the items are counted once and the slots are then emptied.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventario : MonoBehaviour {
    /// <summary>
    /// The enum values index both the inventory ints and the sprite array: vazio 0, madeira 1,
    /// corda 2.
    /// </summary>
    public enum itens {vazio, madeira, corda}
    public Sprite spriteVazio;
    public Sprite spriteMadeira;
    public Sprite spriteCorda;
    private Sprite[] sprites;

    public int[] inventario;
    
    private Image[] slotsUI;


    // Start is called before the first frame update
    void Start() {
        inventario = new int[3];
        slotsUI = new Image[3];
        slotsUI[0] = GameObject.Find("InventorySlot1").transform.GetChild(0).GetComponent<Image>();
        slotsUI[1] = GameObject.Find("InventorySlot2").transform.GetChild(0).GetComponent<Image>();
        slotsUI[2] = GameObject.Find("InventorySlot3").transform.GetChild(0).GetComponent<Image>();
        sprites = new Sprite[3];
        sprites[(int)(itens.vazio)] = spriteVazio;
        sprites[(int)(itens.madeira)] = spriteMadeira;
        sprites[(int)(itens.corda)] = spriteCorda;
    }

    /// <summary>
    /// Puts the item in the first empty slot and updates that slot's image. For example, with
    /// [1,0,0] a corda goes into slot 1.
    /// </summary>
    public bool AdicionarItem(itens item) {
        for (int i = 0; i < inventario.Length; i++) {
            if (inventario[i] == 0) {
                inventario[i] = (int)item;
                slotsUI[i].sprite = sprites[(int)item];
                return true;
            }
        }
        // All three slots are full. Callers keep the pickup in the world when they get false.
        return false;
    }

    public void RemoverItens() {
        inventario[0] = 0;
        inventario[1] = 0;
        inventario[2] = 0;
        slotsUI[0].sprite = spriteVazio;
        slotsUI[1].sprite = spriteVazio;
        slotsUI[2].sprite = spriteVazio;
    }

    /// <summary>
    /// Counts items only and leaves the slots untouched. For example, [1,2,1] gives the raft two
    /// wood and one rope; RemoverItens must follow.
    /// </summary>
    public void UsarItens() {
        for (int i = 0; i < inventario.Length; i++) {
            if (inventario[i] == (int)itens.madeira) {
                GameObject.Find("Jangada").GetComponent<Jangada>().AdicionarMadeira();
            } else if (inventario[i] == (int)itens.corda) {
                GameObject.Find("Jangada").GetComponent<Jangada>().AdicionarCorda();
            }
        }
    }
}
