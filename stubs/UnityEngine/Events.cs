// Stand-in for the Unity engine (not Unity itself): events and pointer handlers.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        /// <summary>A copy for a cloned object, with each listener passed through remap.</summary>
        internal UnityEvent Clone(Func<Delegate, Delegate> remap)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction call in listeners) copy.listeners.Add((UnityAction)remap(call));
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
