// Stand-in for Unity's UI package and its TextMeshPro package, not the packages: texts, the fill of
// an image, a slider, and the input validator that the scripts in src/ extend.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }

    public class Slider : MonoBehaviour
    {
        float current;

        // The change event, wired by the host as Unity's onValueChanged is in the Inspector.
        public Action<float> onValueChanged;

        // A change of value calls the listener, also when a script sets it.
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }

    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
