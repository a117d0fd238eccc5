// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events), not Unity itself:
// Text, Image, Button, Toggle and ToggleGroup with Unity's order of toggle callbacks; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Button : MonoBehaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        ToggleGroup toggleGroup;
        bool on;

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }

        /// <summary>
        /// Switching on first switches the group's other toggles off, then runs this one's
        /// listeners; a group that doesn't allow switch-off keeps its last toggle on.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (value == on || (!value && toggleGroup != null && !toggleGroup.allowSwitchOff))
                {
                    return;
                }
                if (value && toggleGroup != null)
                {
                    toggleGroup.SwitchOffAllBut(this);
                }
                Set(value);
            }
        }

        internal void Set(bool value)
        {
            on = value;
            onValueChanged.Invoke(value);
        }
    }

    /// <summary>
    /// Only toggles active in the hierarchy take part, as only those are registered in Unity.
    /// </summary>
    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();

        internal void SwitchOffAllBut(Toggle keep)
        {
            foreach (Toggle toggle in toggles.ToArray())
            {
                if (toggle != keep && toggle.isOn && toggle.gameObject.activeInHierarchy)
                {
                    toggle.Set(false);
                }
            }
        }

        public void SetAllTogglesOff()
        {
            SwitchOffAllBut(null);
        }
    }
}
