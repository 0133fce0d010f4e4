// Stand-in for TextMesh Pro, not TextMesh Pro: a text is only its string; the host prints it.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        /// <summary>
        /// A plain field here; in TextMesh Pro, text is a property.
        /// </summary>
        public string text = string.Empty;
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}
