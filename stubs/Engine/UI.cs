// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): the state the game's
// scripts read and write; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0> { }
}
