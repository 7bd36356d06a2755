// Stand-in for Unity's TextMeshPro package, written for this project from what the scripts call.
// Not the package.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }

    /// <summary>An input field passes each typed character through this; 0 refuses it.</summary>
    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
