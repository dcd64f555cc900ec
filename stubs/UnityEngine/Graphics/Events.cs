// Engine stand-in (Unity): UnityEvent/UnityEvent<T> and the EventSystems handler interfaces with PointerEventData.
using System.Collections.Generic;

namespace UnityEngine.Events {

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);

[System.Serializable]
public partial class UnityEvent {
    List<UnityAction> calls = new List<UnityAction>();
    public void AddListener(UnityAction call) => calls.Add(call);
    /// <summary>
    /// Only listeners added with AddListener run; Unity also invokes the persistent calls set in
    /// the Inspector.
    /// </summary>
    public void Invoke() { foreach (var c in calls.ToArray()) c(); }
}

[System.Serializable]
public partial class UnityEvent<T0> {
    List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
    public void AddListener(UnityAction<T0> call) => calls.Add(call);
    public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
}
}

namespace UnityEngine.EventSystems {

public interface IEventSystemHandler {}
public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

public partial class PointerEventData {
    public Vector2 position { get; set; }
    public GameObject pointerDrag { get; set; }
}
}
