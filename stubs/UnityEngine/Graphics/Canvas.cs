// Engine stand-in (Unity): Canvas and CanvasGroup as data holders.
namespace UnityEngine {
public partial class Canvas : Behaviour {}
public partial class CanvasGroup : Component {
    public bool interactable { get; set; } = true;
    public bool blocksRaycasts { get; set; } = true;
}
}
