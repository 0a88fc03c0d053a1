// Stand-in for UnityEngine.UI: Selectable, Button, Toggle, Slider and ColorBlock as plain holders of their state; a click flips a Toggle, a drag moves a Slider.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color disabledColor { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// colors can't be assigned here, unlike Unity's Selectable.colors.
        /// </summary>
        public ColorBlock colors { get; } = new ColorBlock { normalColor = Color.white, disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f) };
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Button)base.CloneFor(owner);
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        private bool _isOn;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable) isOn = !isOn;
        }
    }

    public class Slider : Selectable, IDragHandler
    {
        private float _value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>
        /// value is clamped to 0..1 here, since there are no minValue or maxValue, unlike Unity's
        /// Slider, whose range those set.
        /// </summary>
        public float value
        {
            get { return _value; }
            set
            {
                var clamped = Mathf.Clamp(value, 0f, 1f);
                if (_value == clamped) return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            var rect = (RectTransform)transform;
            if (interactable) value = (eventData.position.x - rect.position.x) / (rect.sizeDelta.x * rect.lossyScale.x) + 0.5f;
        }
    }
}
