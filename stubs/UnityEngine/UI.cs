// Stand-in for Unity's UI, events, event system and navigation components (UnityEngine.UI,
// .Events, .EventSystems, .AI): the state the scripts set and read, no layout or drawing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        /// <summary>
        /// Setting value here clamps but never invokes onValueChanged, unlike Unity's Slider, which
        /// raises it when the value changes.
        /// </summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        /// <summary>Set by the host while the pointer is over a UI element.</summary>
        public bool pointerOverUI;

        void Awake() { current = this; }

        /// <summary>
        /// Returns only the host-set flag, where Unity raycasts the pointer against UI.
        /// </summary>
        public bool IsPointerOverGameObject() { return pointerOverUI; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
