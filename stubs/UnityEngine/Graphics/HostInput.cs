// Engine stand-in (Unity): the host's pointer input on UI objects, delivered as Unity's EventSystem would (handlers up the hierarchy, Button clicks).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine {
public static partial class Host {

    // Press and release on go; then the click of a Button found up from go (if interactable).
    public static void Click(GameObject go) {
        var pos = ScreenPos(go);
        PointerDown(go, pos);
        PointerUp(go, pos);
        var button = Handler<UI.Button>(go);
        if (button != null && button.IsInteractable()) button.onClick.Invoke();
    }

    public static void PointerDown(GameObject go, Vector2 pos) {
        var e = new PointerEventData { position = pos };
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
    }

    public static void PointerUp(GameObject go, Vector2 pos) {
        var e = new PointerEventData { position = pos };
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
    }

    // A touch that presses card, drags it to 'to' in a few moves and releases over dropTarget:
    // PointerEnter (card and its parents), PointerDown, BeginDrag, PointerExit/PointerEnter as the pointer moves over
    // dropTarget, Drag..., PointerUp, Drop (on dropTarget or its nearest parent that takes it), EndDrag, PointerExit.
    public static void DragTo(GameObject card, GameObject dropTarget, Vector2 to) {
        var from = ScreenPos(card);
        var e = new PointerEventData { position = from };
        var hovered = Chain(card);
        foreach (var g in hovered) SendTo<IPointerEnterHandler>(g, h => h.OnPointerEnter(e));
        Send<IPointerDownHandler>(card, h => h.OnPointerDown(e));
        var drag = Handler<IDragHandler>(card) is Component c ? c.gameObject : null;
        e.pointerDrag = drag;
        if (drag != null) Send<IBeginDragHandler>(drag, h => h.OnBeginDrag(e));

        // the pointer is now over dropTarget
        var over = Chain(dropTarget);
        foreach (var g in hovered) if (!over.Contains(g)) SendTo<IPointerExitHandler>(g, h => h.OnPointerExit(e));
        foreach (var g in over) if (!hovered.Contains(g)) SendTo<IPointerEnterHandler>(g, h => h.OnPointerEnter(e));

        if (drag != null) {
            const int moves = 4;
            for (int i = 1; i <= moves; i++) {
                var p = Vector2.Lerp(from, to, (float)i / moves);
                e.position = p;
                Send<IDragHandler>(drag, h => h.OnDrag(e));
            }
        }
        e.position = to;
        Send<IPointerUpHandler>(card, h => h.OnPointerUp(e));
        if (drag != null) {
            if (dropTarget != null) Send<IDropHandler>(dropTarget, h => h.OnDrop(e));
            Send<IEndDragHandler>(drag, h => h.OnEndDrag(e));
        }
        e.pointerDrag = null;
        foreach (var g in over) SendTo<IPointerExitHandler>(g, h => h.OnPointerExit(e));
    }

    // go and its parents, nearest first
    static List<GameObject> Chain(GameObject go) {
        var list = new List<GameObject>();
        for (var t = go == null ? null : go.transform; t != null; t = t.parent) list.Add(t.gameObject);
        return list;
    }

    // the handlers on go itself only (enter/exit go to each hovered object)
    static void SendTo<T>(GameObject go, System.Action<T> call) where T : class {
        if (go == null) return;
        foreach (var comp in go.GetComponents<Component>())
            if (comp is T h && comp != null && (comp is not Behaviour b || (b.enabled && b.gameObject.activeInHierarchy))) call(h);
    }

    static Vector2 ScreenPos(GameObject go) {
        var p = go.transform.position;
        return new Vector2(p.x, p.y);
    }

    // The components on go (or, if none, the nearest ancestor that has one) that take this event, active and enabled.
    static List<T> Receivers<T>(GameObject go) where T : class {
        for (var t = go == null ? null : go.transform; t != null; t = t.parent) {
            var list = new List<T>();
            foreach (var comp in t.gameObject.GetComponents<Component>()) {
                if (comp is T h && (comp is not Behaviour b || (b.enabled && b.gameObject.activeInHierarchy))) list.Add(h);
            }
            if (list.Count > 0) return list;
        }
        return new List<T>();
    }

    static T Handler<T>(GameObject go) where T : class {
        var list = Receivers<T>(go);
        return list.Count > 0 ? list[0] : null;
    }

    static void Send<T>(GameObject go, System.Action<T> call) where T : class {
        foreach (var h in Receivers<T>(go)) {
            if (h is Object o && o == null) continue;   // destroyed by an earlier handler
            call(h);
        }
    }
}
}
