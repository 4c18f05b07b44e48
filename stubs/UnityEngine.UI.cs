// Stand-in for Unity's UI package (namespace UnityEngine.UI): the members that the scripts use.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>Value clamped to 0..1, as the slider's default range.</summary>
    public class Slider : Behaviour
    {
        float v;
        public float value { get => v; set => v = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }
}
