// Engine stand-in (Unity): declarations of the animation, audio, render and UI types; members live in the files beside this one.
namespace UnityEngine {
public partial class StateMachineBehaviour : ScriptableObject {
public virtual void OnStateEnter(Animator a, AnimatorStateInfo s, int l){} public virtual void OnStateUpdate(Animator a, AnimatorStateInfo s, int l){} public virtual void OnStateExit(Animator a, AnimatorStateInfo s, int l){}
public virtual void OnStateMove(Animator a, AnimatorStateInfo s, int l){} public virtual void OnStateIK(Animator a, AnimatorStateInfo s, int l){}
public virtual void OnStateMachineEnter(Animator a, int h){} public virtual void OnStateMachineExit(Animator a, int h){} }
public partial struct AnimatorStateInfo {}
public partial class Animator : Behaviour {} public partial class Animation : Behaviour {} public partial class AnimationClip : Object {}
public partial class RuntimeAnimatorController : Object {} public partial class AnimatorOverrideController : RuntimeAnimatorController {}
public partial class AudioSource : Behaviour {} public partial class AudioClip : Object {}
public partial class Material : Object {} public partial class Mesh : Object {} public partial class Renderer : Component {}
public partial class MeshRenderer : Renderer {} public partial class SkinnedMeshRenderer : Renderer {}
public partial class ParticleSystem : Component {} public partial class Sprite : Object {} public partial class Texture : Object {} public partial class Texture2D : Texture {}
public partial class SpriteRenderer : Renderer {} public partial class Canvas : Behaviour {} public partial class CanvasGroup : Component {}
public partial class TextMesh : Component {} public partial class Font : Object {} public partial class WWW : CustomYieldInstruction {}
}
namespace UnityEngine.UI {
public partial class Graphic : UnityEngine.Behaviour {}
public partial class Text : Graphic {} public partial class Image : Graphic {} public partial class RawImage : Graphic {}
public partial class Selectable : UnityEngine.Behaviour {} public partial class Button : Selectable {} public partial class Slider : Selectable {}
public partial class LayoutElement : UnityEngine.Behaviour {}
public partial class BaseMeshEffect : UnityEngine.Behaviour { protected virtual void Awake(){} protected virtual void OnEnable(){ GetComponent<Text>()?.Rebuild(); } public virtual void ModifyMesh(VertexHelper v){}
  public virtual void ModifyMesh(UnityEngine.Mesh m){ using (var vh = new VertexHelper(m)) { ModifyMesh(vh); vh.FillMesh(m); } } }
public partial class Shadow : BaseMeshEffect {} public partial class VertexHelper : System.IDisposable { public void Dispose(){} }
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
public partial class PointerEventData {}
}
namespace UnityEngine.Events { public partial class UnityEvent {} public partial class UnityEvent<T0> {} }
