// Stand-in for Unity's events (UnityEngine.Events and the editor's UnityEventTools), not Unity's
// code. A listener whose target is a
// component or object inside a cloned prefab is pointed at its clone, as the engine does with the
// listeners a scene wires.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase {
        internal List<Delegate> calls = new List<Delegate>();

        internal UnityEventBase Remapped(Dictionary<Object, Object> map) {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(d => d.Target is Object o && map.TryGetValue(o, out Object clone)
                ? Delegate.CreateDelegate(d.GetType(), clone, d.Method) : d).ToList();
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() {
            foreach (UnityAction call in calls.ToList()) call();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) {
            foreach (Delegate call in calls.ToList())
                if (call is UnityAction<T0> withArgument) withArgument(arg0);
                else ((UnityAction)call)();
        }
    }
}

namespace UnityEditor.Events {
    public static class UnityEventTools {
        /// <summary>Wires a method without the event's argument, as a scene file does.</summary>
        public static void AddVoidPersistentListener(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Events.UnityAction call) =>
            unityEvent.calls.Add(call);
    }
}
