// Stand-in for Unity's UI (UnityEngine.UI), not Unity's code: Text, Slider and Image hold what they
// show; nothing draws them.
namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text;
    }

    public class Image : MonoBehaviour {
        public Sprite sprite;
    }

    public class Slider : MonoBehaviour {
        public float minValue = 0;
        public float maxValue = 1;
        float current;

        /// <summary>Kept inside minValue..maxValue.</summary>
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}
