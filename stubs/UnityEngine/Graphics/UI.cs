// Engine stand-in (Unity): uGUI components (Graphic, Text, Image, RawImage, Button, Slider, CanvasGroup, Canvas, LayoutElement) as data holders, and the mesh-effect helpers (BaseMeshEffect, Shadow, VertexHelper, UIVertex).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {

public partial class Graphic : UnityEngine.Behaviour {
    /// <summary>
    /// Setting the colour here does not rebuild a Text's mesh, which keeps the colour from its last
    /// rebuild, unlike Unity, which marks the vertices dirty so they are regenerated.
    /// </summary>
    public virtual Color color { get; set; } = Color.white;
}

public class TextGenerator {
    /// <summary>
    /// Nothing in this stub computes this value, so it stays 0 unless the host sets it, unlike
    /// Unity, which fills it in when best-fit text is generated.
    /// </summary>
    public int fontSizeUsedForBestFit { get; set; }
}

public partial class Text : Graphic {
    string s = "";
    public virtual string text { get => s; set { value ??= ""; if (s == value) return; s = value; Rebuild(); } }
    // host: the mesh of the last rebuild (Unity's CanvasRenderer holds it): a 10x10 quad per character, centred,
    // passed through the object's mesh effects as Graphic's rebuild does.
    public Mesh mesh { get; private set; }
    internal void Rebuild() {
        var quads = new List<UIVertex>();
        for (int i = 0; i < s.Length; i++)
            foreach (var (x, y) in new[] { (0, 0), (0, 10), (10, 10), (10, 10), (10, 0), (0, 0) })
                quads.Add(new UIVertex { position = new Vector3(10 * i - 5 * s.Length + x, y, 0), color = color });
        var vh = new VertexHelper(); vh.AddUIVertexTriangleStream(quads); vh.FillMesh(mesh = new Mesh());
        foreach (var e in GetComponents<BaseMeshEffect>()) if (e.IsActive()) e.ModifyMesh(mesh);
    }
    public bool resizeTextForBestFit { get; set; }
    public int resizeTextMaxSize { get; set; } = 40;
    public TextGenerator cachedTextGenerator { get; } = new TextGenerator();
}

public partial class Image : Graphic {
    public Sprite sprite { get; set; }
    float fill = 1f;
    public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
}

public partial class RawImage : Graphic {
    public Texture texture { get; set; }
}

public partial class Selectable : UnityEngine.Behaviour {
    public bool interactable { get; set; } = true;
    // interactable, and no CanvasGroup above forbids interaction
    public bool IsInteractable() {
        if (!interactable) return false;
        // The walk always goes up to the root, unlike Unity, which also stops at a CanvasGroup
        // that has ignoreParentGroups set.
        for (var t = transform; t != null; t = t.parent) {
            var g = t.GetComponent<CanvasGroup>();
            if (g == null) continue;
            if (!g.interactable) return false;
        }
        return true;
    }
}

public partial class Button : Selectable {
    public class ButtonClickedEvent : UnityEvent {}
    public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    internal void OnCloned() { onClick = new ButtonClickedEvent(); }
}

public partial class Slider : Selectable, EventSystems.IPointerDownHandler, EventSystems.IDragHandler {
    // The pointer sets the value along the track (Unity's default slider: 160 px wide, centred on the object).
    public void OnPointerDown(EventSystems.PointerEventData e) => OnDrag(e);
    public void OnDrag(EventSystems.PointerEventData e) { if (IsInteractable()) value = Mathf.Lerp(min, max, (e.position.x - transform.position.x) / 160f + 0.5f); }
    public class SliderEvent : UnityEvent<float> {}
    float min = 0f, max = 1f, val;
    bool whole;
    public RectTransform fillRect { get; set; }
    public SliderEvent onValueChanged { get; set; } = new SliderEvent();
    public float maxValue { get => max; set { max = value; Set(val, true); } }
    public float value { get => Clamp(val); set => Set(value, true); }

    float Clamp(float v) {
        v = Mathf.Clamp(v, min, max);
        return whole ? Mathf.Round(v) : v;
    }
    void Set(float input, bool notify) {
        float v = Clamp(input);
        if (val == v) return;
        val = v;
        if (notify) onValueChanged.Invoke(v);
    }
    internal void OnCloned() { onValueChanged = new SliderEvent(); }
}


public partial class LayoutElement : UnityEngine.Behaviour {
    public float preferredWidth { get; set; } = -1; public float preferredHeight { get; set; } = -1;
    public float flexibleWidth { get; set; } = -1; public float flexibleHeight { get; set; } = -1;
}

public partial class BaseMeshEffect : UnityEngine.Behaviour {
    protected virtual void Awake() {}
    protected virtual void OnEnable() { GetComponent<Text>()?.Rebuild(); }
    public bool IsActive() => enabled && gameObject.activeInHierarchy;
    protected virtual void OnRectTransformDimensionsChange() {}
    public virtual void ModifyMesh(VertexHelper v) {}
    public virtual void ModifyMesh(Mesh m) { using (var vh = new VertexHelper(m)) { ModifyMesh(vh); vh.FillMesh(m); } }
}

public partial class Shadow : BaseMeshEffect {
    public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);

    // Appends an unchanged copy of verts[start..end) and turns the originals into the shadow: moved by (x, y), coloured.
    protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y) {
        for (int i = start; i < end; i++) {
            var v = verts[i];
            verts.Add(v);
            var p = v.position; p.x += x; p.y += y; v.position = p;
            var c = color;
            // This stub always scales the shadow alpha by the vertex alpha, unlike Unity, which
            // does so only while useGraphicAlpha is set (its default).
            c.a = (byte)(c.a * verts[i].color.a / 255);
            v.color = c;
            verts[i] = v;
        }
    }
}

public struct UIVertex {
    public Vector3 position;
    public Color32 color;
}

public partial class VertexHelper : System.IDisposable {
    List<UIVertex> verts = new List<UIVertex>();
    List<int> indices = new List<int>();

    public VertexHelper() {}
    public VertexHelper(Mesh m) {
        verts.AddRange(m.uiVertices);
        indices.AddRange(m.uiIndices);
    }

    public int currentVertCount => verts.Count;
    public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = verts[i];
    public void SetUIVertex(UIVertex vertex, int i) => verts[i] = vertex;

    // the triangle list: one vertex per index
    public void GetUIVertexStream(List<UIVertex> stream) {
        stream.Clear();
        foreach (int i in indices) stream.Add(verts[i]);
    }
    public void AddUIVertexTriangleStream(List<UIVertex> stream) {
        int first = verts.Count;
        verts.AddRange(stream);
        for (int i = 0; i < stream.Count; i++) indices.Add(first + i);
    }
    public void FillMesh(Mesh mesh) {
        mesh.uiVertices = new List<UIVertex>(verts);
        mesh.uiIndices = new List<int>(indices);
    }
    public void Dispose() {}
}
}
