/*
 * Adds an inspector that lists every point of the sibling PolygonCollider2D as an editable Vector2
 * field.
 */
using UnityEngine;
using UnityEditor;

[RequireComponent(typeof(PolygonCollider2D))]
public class PolygonCollider2DManualPoins : MonoBehaviour
{
}

[CustomEditor(typeof(PolygonCollider2DManualPoins))]
public class PolygonCollider2DManualPoinsEditor : Editor {
    public override void OnInspectorGUI()
    {
        base.OnInspectorGUI();

        var monoTarget = (PolygonCollider2DManualPoins)target;
        var polygonCollider = monoTarget.GetComponent<PolygonCollider2D>();

        var points = polygonCollider.points;

        for(var i = 0; i < points.Length; i++) {
            points[i] = EditorGUILayout.Vector2Field(i.ToString(), points[i]);
        }

        // The whole array is written back and marked dirty on every inspector redraw, so the
        // editor records the edits and saves them.
        polygonCollider.points = points;
        EditorUtility.SetDirty(polygonCollider);
    }
}
