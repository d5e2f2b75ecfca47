// Stand-in for Unity: the UI, event system and TextMesh Pro parts that the scripts use.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    using System;
    using UnityEngine.Events;

    public class GraphicRaycaster : Behaviour
    {
    }

    // The content is a child of the viewport.
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public RectTransform viewport;

        // At 1 the content's top edge is at the viewport's top edge, at 0 its bottom edge at the viewport's bottom edge.
        public float verticalNormalizedPosition
        {
            // Write-only here, unlike Unity's property, which can also be read.
            set
            {
                float hidden = content.rect.height - viewport.rect.height;
                content.localPosition.y = viewport.rect.yMax + (1f - value) * hidden - content.rect.yMax;
            }
        }
    }

    public class Slider : Behaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float sliderValue;

        // Kept within 0..1; onValueChanged fires when it changes.
        public float value
        {
            get => sliderValue;
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped == sliderValue)
                    return;
                sliderValue = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() => current = this;
        /// <summary>
        /// Only stores the object; Unity would also send deselect and select events to the old and
        /// new selections.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : MonoBehaviour
    {
        public Color color;
    }
}
