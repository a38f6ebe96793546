// Stand-in for Unity's UI and event types (a host that is not rebuilt): only what src/ uses. Nothing is
// drawn; the host or a test clicks by calling the handlers, and fires a control's events by setting it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        readonly List<(Delegate call, object[] args)> calls = new List<(Delegate, object[])>();

        /// <summary>A null args passes the event's own values.</summary>
        protected void Add(Delegate call, object[] args) => calls.Add((call, args));

        protected void InvokeAll(object[] values)
        {
            foreach (var (call, args) in calls.ToArray()) call.DynamicInvoke(args ?? values);
        }

        /// <summary>A copy whose listeners' targets and arguments are mapped, for a cloned hierarchy.</summary>
        internal UnityEventBase Clone(Func<object, object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var (call, args) in calls)
            {
                Delegate mapped = call.Target == null ? call : Delegate.CreateDelegate(call.GetType(), remap(call.Target), call.Method);
                copy.calls.Add((mapped, args?.Select(remap).ToArray()));
            }
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call, null);

        /// <summary>A call with a fixed argument, as the editor wires one (a script's method taking the control).</summary>
        public void AddListener<TArg>(UnityAction<TArg> call, TArg argument) => Add(call, new object[] { argument });

        public void Invoke(T0 arg0) => InvokeAll(new object[] { arg0 });
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
}

namespace UnityEngine.UI
{
    public class Graphic : Component { }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class ToggleGroup : Component
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Component
    {
        [SerializeField] bool on;
        [SerializeField] ToggleGroup toggleGroup;
        public Graphic graphic;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>A change fires onValueChanged; turning on turns the group's others off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && toggleGroup)
                {
                    foreach (Toggle other in toggleGroup.toggles.Where(t => t != this && t)) other.isOn = false;
                }
                onValueChanged.Invoke(on);
            }
        }

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                value?.toggles.Add(this);
            }
        }
    }

    public class InputField : Component
    {
        [SerializeField] string value = "";
        public Text textComponent;

        /// <summary>Shown in textComponent, as Unity's does.</summary>
        public string text
        {
            get => value;
            set
            {
                this.value = value;
                if (textComponent) textComponent.text = value;
            }
        }
    }

    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        [SerializeField] float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>Clamped to the range; a change fires onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                float clamped = Math.Clamp(value, minValue, maxValue);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}
