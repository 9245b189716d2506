// Stand-in for the Unity editor (UnityEditor), not Unity's code: there is no GUI. An editor made by
// CreateEditor draws by recording the labels of the fields it shows, and a field hands back the value
// it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEditor {
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomEditor : Attribute {
        internal readonly Type inspectedType;
        public CustomEditor(Type inspectedType) => this.inspectedType = inspectedType;
    }

    public class Editor : Object {
        public Object target { get; private set; }
        public virtual void OnInspectorGUI() { }

        /// <summary>The editor whose CustomEditor names the target's type.</summary>
        public static Editor CreateEditor(Object target) {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => typeof(Editor).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(CustomEditor), false)
                    .Any(c => ((CustomEditor)c).inspectedType == target.GetType()));
            var editor = (Editor)Activator.CreateInstance(type);
            editor.target = target;
            return editor;
        }
    }

    public static class EditorGUILayout {
        /// <summary>Stand-in's own: the labels of the fields drawn so far.</summary>
        public static readonly List<string> drawn = new List<string>();

        public static Vector2 Vector2Field(string label, Vector2 value) {
            drawn.Add(label);
            return value;
        }
    }

    public static class EditorUtility {
        /// <summary>Stand-in's own: the objects marked dirty, to be saved.</summary>
        public static readonly HashSet<Object> dirty = new HashSet<Object>();
        public static void SetDirty(Object target) => dirty.Add(target);
    }

    public static class PrefabUtility {
        public static Object InstantiatePrefab(Object assetComponentOrGameObject) => Object.Instantiate(assetComponentOrGameObject);
    }
}
