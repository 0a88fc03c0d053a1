// Replacement for uFrame, written from this game's calls: bindings of buttons, toggles and sliders to handlers, signals and properties.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class UGUIBindings
    {
        public static IDisposable BindButtonToHandler(this Button button, Action handler)
        {
            UnityAction call = () => handler();
            button.onClick.AddListener(call);
            return new Binding(() => button.onClick.RemoveListener(call));
        }

        public static IDisposable BindButtonToCommand<T>(this ViewBase view, Button button, Signal<T> signal) where T : ViewModelCommand, new()
        {
            return view.BindButtonToHandler(button, signal.Publish);
        }

        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            bool pushing = false;
            UnityAction<bool> call = value =>
            {
                if (!pushing) property.Value = value;
            };
            toggle.onValueChanged.AddListener(call);
            var subscription = view.BindProperty(property, value =>
            {
                pushing = true;
                try
                {
                    toggle.isOn = value;
                }
                finally
                {
                    pushing = false;
                }
            });
            var binding = new Binding(() =>
            {
                toggle.onValueChanged.RemoveListener(call);
                subscription.Dispose();
            });
            view.AddBinding(binding);
            return binding;
        }

        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            bool pushing = false;
            UnityAction<float> call = value =>
            {
                if (!pushing) property.Value = value;
            };
            slider.onValueChanged.AddListener(call);
            var subscription = view.BindProperty(property, value =>
            {
                pushing = true;
                try
                {
                    slider.value = value;
                }
                finally
                {
                    pushing = false;
                }
            });
            var binding = new Binding(() =>
            {
                slider.onValueChanged.RemoveListener(call);
                subscription.Dispose();
            });
            view.AddBinding(binding);
            return binding;
        }

        private sealed class Binding : IDisposable
        {
            private Action _dispose;

            public Binding(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose()
            {
                if (_dispose != null) _dispose();
                _dispose = null;
            }
        }
    }
}
