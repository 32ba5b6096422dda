// Stand-in for Unity's packages: the types that the scripts call.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    /// <summary>
    /// Here value is a plain field with no clamping, while Unity's Slider clamps it to
    /// minValue..maxValue.
    /// </summary>
    public class Slider : MonoBehaviour { public float value; }
    public class Image : MonoBehaviour { public Sprite sprite; }

    public class Button : MonoBehaviour
    {
        public Image image;
        public readonly ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            private Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapRenderer : Renderer { }
}

namespace UnityEngine.Audio
{
    // Imported by the scripts, never called
    internal class AudioMixer { }
}

namespace TMPro
{
    public class TMP_Text : MonoBehaviour { public string text; }
    public class TextMeshProUGUI : TMP_Text { }
}
