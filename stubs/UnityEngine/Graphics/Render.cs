// Engine stand-in (Unity): render data holders (renderers, meshes with blend shapes, materials, textures, sprites, text meshes, particles, fonts) that draw nothing.
using System.Collections.Generic;

namespace UnityEngine {

public partial class Material : Object {
    Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
    public Vector2 mainTextureOffset { get; set; }
    public void SetTexture(string name, Texture value) => textures[name] = value;
}

public partial class Renderer : Component {
    Material mat;
    public bool isVisible { get; set; } = true;   // the host decides what the camera sees
    // a renderer without a material gets a default one, as Unity's
    public Material material { get => mat ??= new Material(); set => mat = value; }
}

public partial class MeshRenderer : Renderer {}

public partial class Mesh : Object {
    List<string> shapes = new List<string>();
    public int blendShapeCount => shapes.Count;
    public string GetBlendShapeName(int index) => shapes[index];
    // host: adds a named blend shape; returns its index
    public int AddBlendShape(string name) { shapes.Add(name); return shapes.Count - 1; }
    internal List<UnityEngine.UI.UIVertex> uiVertices = new List<UnityEngine.UI.UIVertex>();
    internal List<int> uiIndices = new List<int>();
}

public partial class SkinnedMeshRenderer : Renderer {
    Dictionary<int, float> weights = new Dictionary<int, float>();
    public Mesh sharedMesh { get; set; }
    public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out var w) ? w : 0f;
    public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
    internal void OnCloned() { weights = new Dictionary<int, float>(weights); }
}

public partial class Texture : Object {
    public virtual int width { get; set; }
    public virtual int height { get; set; }
}

public partial class Texture2D : Texture {
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
    // A PNG's size is read from its IHDR header.
    public bool LoadImage(byte[] data) {
        if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G') return false;
        width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
        height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
        return true;
    }
}

public partial class Sprite : Object {}

public partial class SpriteRenderer : Renderer {
    public Sprite sprite { get; set; }
    public int sortingOrder { get; set; }
}

public partial class TextMesh : Component {
    public string text { get; set; } = "";
    public Color color { get; set; } = Color.white;
    public int fontSize { get; set; }
}

public partial class Font : Object {}

public partial class ParticleSystem : Component {
    public float startSize { get; set; } = 1f;
    public void Emit(int count) {}
}
}
