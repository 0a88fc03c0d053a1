/*
 * Writes one property of each received event into the Text on the same GameObject. Handler reads
 * PropertyName from the event, adds NumberAdd to numeric values, formats them with ToStringFormat,
 * and places the result into DisplayFormat.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    [RequireComponent(typeof(Text))]
    public class TextBindingOnEventComponent : OnEventComponentBase
    {
        public string DisplayFormat = "{0}";
        public string ToStringFormat;
        public int NumberAdd;
        private Text _text;
        public override void Active()
        {
            base.Active();
            // Caches the Text that Handler writes to.
            _text = GetComponent<Text>();
        }

        public override void Handler<T>(T data)
        {
            base.Handler(data);
            var property = _typeOfEvent.GetProperty(PropertyName);
            var value = property.GetValue(data, null);
            if (value is int)
            {
                // Example: value 9, NumberAdd 1, ToStringFormat "D3" and DisplayFormat "Level {0}"
                // give "Level 010".
                _text.text = string.Format(DisplayFormat, ((int)value+NumberAdd).ToString(ToStringFormat));
            }
            if (value is float)
            {
                _text.text = string.Format(DisplayFormat, ((float)value+NumberAdd).ToString(ToStringFormat));
            }
            if (value is double)
            {
                _text.text = string.Format(DisplayFormat, ((double)value+NumberAdd).ToString(ToStringFormat));
            }
            if (value is float)
            {
                _text.text = string.Format(DisplayFormat, ((float)value+NumberAdd).ToString(ToStringFormat));
            }
            if (value is decimal)
            {
                _text.text = string.Format(DisplayFormat, ((decimal)value+NumberAdd).ToString(ToStringFormat));
            }
            // Strings go into DisplayFormat unchanged; NumberAdd and ToStringFormat are ignored.
            if (value is string)
            {
                _text.text = string.Format(DisplayFormat, value);
            }
        }

        public override bool Check()
        {
            return base.Check();
        }
    }
}
