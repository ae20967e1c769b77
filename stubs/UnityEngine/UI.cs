// Stand-in for the Unity engine, which cannot run here: the canvas and the UI components that the
// game's scripts use. A tap is a call of onClick.Invoke or a change of isOn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }

    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; }
    }

    public class Toggle : Selectable
    {
        private bool on;
        private ToggleGroup toggleGroup;

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null)
                {
                    toggleGroup.toggles.Remove(this);
                }
                toggleGroup = value;
                if (value != null)
                {
                    value.toggles.Add(this);
                }
            }
        }

        /// <summary>
        /// Turning a toggle on turns the other toggles of its group off.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                // Setting false always takes effect here and other toggles are switched off
                // directly, but Unity keeps the last toggle of a group on unless allowSwitchOff is
                // set and raises onValueChanged for each change.
                on = value;
                if (value && toggleGroup != null)
                {
                    foreach (Toggle other in toggleGroup.toggles.Where(t => t != this))
                    {
                        other.on = false;
                    }
                }
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool AnyTogglesOn()
        {
            return toggles.Any(t => t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t.isOn);
        }
    }
}
