// Engine stand-in (Unity): declarations of the math and physics types; members live in the files beside this one.
namespace UnityEngine {
public partial struct Vector2 {} public partial struct Vector3 {} public partial struct Quaternion {} public partial struct Color {}
public partial struct Bounds {} public partial struct LayerMask {}
public partial class AnimationCurve {} public partial class Gradient {}
public partial class Collider : Component {} public partial class Collider2D : Behaviour {} public partial class Collision {}
public partial class CharacterController : Collider {} public partial class ControllerColliderHit {}
public partial class Rigidbody : Component {} public partial class NavMeshAgent : Behaviour {}
}
