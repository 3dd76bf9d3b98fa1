// The engine stand-in: Unity's UI components (Text, Image, Button) and its events (UnityEvent,
// UnityAction), kept in memory. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1f;
        // Kept between 0 and 1, as in Unity.
        public float fillAmount { get { return fill; } set { fill = value < 0f ? 0f : value > 1f ? 1f : value; } }
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
