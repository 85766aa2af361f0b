// Stand-in for Unity's UI (not Unity's code): the widgets keep what the scripts set; nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unlike Unity's Slider, value is never clamped to its range.
        /// </summary>
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            event Action listeners;
            public void AddListener(Action call) => listeners += call;
            public void Invoke() => listeners?.Invoke();
        }
    }
}

// Namespaces that src/ imports and does not use.
namespace UnityEngine.SceneManagement { static class Unused { } }
namespace UnityEngine.Advertisements { static class Unused { } }
