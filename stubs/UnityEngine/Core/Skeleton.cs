// Engine stand-in (Unity): declarations of the core types; members live in the files beside this one.
namespace UnityEngine {
public partial class Object {}
public partial class GameObject : Object {}
public partial class Component : Object {}
public partial class Behaviour : Component {}
public partial class MonoBehaviour : Behaviour {}
public partial class ScriptableObject : Object {}
public partial class Transform : Component, System.Collections.IEnumerable {}
public partial class RectTransform : Transform {}
public enum Space { World, Self }
public class AddComponentMenu : System.Attribute { public AddComponentMenu(string s){} }
public class ContextMenuItem : System.Attribute { public ContextMenuItem(string a, string b){} }
public class ExecuteInEditMode : System.Attribute {}
public class HeaderAttribute : System.Attribute { public HeaderAttribute(string s){} }
public class HideInInspector : System.Attribute {}
public class RequireComponent : System.Attribute { internal System.Type[] types; public RequireComponent(System.Type t, System.Type u){ types = new[]{t, u}; } }
public class SerializeField : System.Attribute {}
}
namespace UnityEngine.SceneManagement { public partial class SceneManager {} }
