/*
 * Builds a level from a text asset in which each character picks a tile prefab, and places the
 * tiles as children on a grid scaled by tileSize. It runs on Start and, because its methods are
 * public and edit-mode aware, it can also be run from the editor.
 */
using UnityEngine;
using System.Linq;
using UnityEditor;

public class TileSet : MonoBehaviour
{
    [System.Serializable]
    public class Tile {
        public string name;
        public char code;
        public GameObject prefab;
    }

    public Tile[] tileSet;
    public Transform player;
    public char playerCode;
    public TextAsset level;
    public Vector2 tileSize = Vector2.one;

    void Start() {
        LoadLevel();
    }

    void Create(Tile tile, Vector2 pos) {
        GameObject obj = null;
        if (Application.isPlaying) {
            obj = GameObject.Instantiate(tile.prefab);
        } else {
            // Outside play mode the object is created through PrefabUtility so it keeps its link
            // to the prefab.
            obj = PrefabUtility.InstantiatePrefab(tile.prefab) as GameObject;
        }
        obj.name = tile.prefab.name;
        obj.transform.SetParent(transform);
        obj.transform.localPosition = Vector2.Scale(pos, tileSize);
    }

    public void LoadLevel() {
        ClearLevel();
        // Lines are split only on '\n', so any other line-ending character stays in the line and
        // is skipped unless a tile uses it as its code.
        var lines = level.text.Split("\n"[0]);
        for (int y = 0; y < lines.Length; y++) {
            // Inverte o Y
            var line = lines[lines.Length - 1 - y];
            for (int x = 0; x < line.Length; x++) {
                var c = line[x];

                // The player code moves the player instead of spawning a tile; if no player is
                // assigned, that character is looked up as a tile.
                if (c == playerCode && player != null) {
                    player.transform.position = Vector2.Scale(new Vector2(x, y), tileSize);
                } else {
                    // The first tile with a matching code wins, and characters with no tile, such
                    // as spaces, spawn nothing.
                    var tile = tileSet.Where((t) => t.code == c).FirstOrDefault();
                    if (tile != null) {
                        Create(tile, new Vector2(x, y));
                    }
                }
            }
        }
    }

    public void ClearLevel() {
        var childCount = transform.childCount;

        // Goes backward because DestroyImmediate removes each child at once and would shift the
        // indexes ahead. Destroy is not allowed in edit mode.
        for (int i = childCount - 1; i >= 0; i--) {
            if (Application.isPlaying) {
                Destroy(transform.GetChild(i).gameObject);
            } else {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }

    }
}
