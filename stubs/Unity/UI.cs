// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and UIBehaviour
// (UnityEngine.EventSystems): components keep their values; a host clicks with Button.onClick.Invoke()
// and types by setting InputField.text.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }

    public abstract class BaseRaycaster : UIBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        string current = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        // A changed value fires onValueChanged, as typing does.
        public string text
        {
            get => current;
            set
            {
                if (current == (value ?? "")) return;
                current = value ?? "";
                onValueChanged.Invoke(current);
            }
        }

        /// <summary>
        /// Does nothing in this stub; Unity's ActivateInputField activates the field so it starts
        /// taking keyboard input.
        /// </summary>
        public void ActivateInputField() { }
    }

    public class GraphicRaycaster : BaseRaycaster { }
}
