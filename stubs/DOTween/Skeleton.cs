// DOTween replacement: declarations; members live in the files beside this one (Tween.cs, Sequence.cs, Shortcuts.cs, TweenerCore.cs).
namespace DG.Tweening { public partial class Sequence {} public partial class DOTweenAnimation : UnityEngine.MonoBehaviour {} }
