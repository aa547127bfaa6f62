// Stand-in for the Unity engine (not Unity itself): the UI components that the scripts and the
// scene use, holding their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        /// <summary>No fading here: the alpha is set at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        /// <summary>The default, 0, is not Filled: an image is filled only when set so.</summary>
        public enum Type { Filled = 3 }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
    }

    public struct ColorBlock
    {
        public Color disabledColor;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Image image;
        /// <summary>Selection only highlights a control; there is nothing to highlight here.</summary>
        public void Select() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public ToggleGroup group;
        bool m_IsOn;
        /// <summary>Turning a toggle on turns the others of its group off.</summary>
        public bool isOn
        {
            get => m_IsOn;
            set
            {
                m_IsOn = value;
                if (value && group != null)
                    foreach (Toggle other in FindObjectsOfType<Toggle>())
                        if (other != this && other.group == group) other.m_IsOn = false;
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public IEnumerable<Toggle> ActiveToggles()
        {
            foreach (Toggle t in FindObjectsOfType<Toggle>())
                if (t.group == this && t.isOn) yield return t;
        }
    }

    public class Slider : Selectable
    {
        float m_Value, m_MaxValue = 1;
        public float minValue;
        /// <summary>Kept between minValue and maxValue.</summary>
        public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, minValue, m_MaxValue); }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
        public Graphic placeholder;
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 normalizedPosition;
    }

    public class HorizontalLayoutGroup : MonoBehaviour { }
    public class GridLayoutGroup : MonoBehaviour
    {
        public int constraintCount;
    }
}
