// Engine stand-in (Unity): Animator (parameters, current state, state behaviours), StateMachineBehaviour, its state info, controllers and clips, legacy Animation.
using System.Collections.Generic;

namespace UnityEngine {

public enum HumanBodyBones {
    Hips, LeftUpperLeg, RightUpperLeg, LeftLowerLeg, RightLowerLeg, LeftFoot, RightFoot, Spine, Chest, Neck, Head,
    LeftShoulder, RightShoulder, LeftUpperArm, RightUpperArm, LeftLowerArm, RightLowerArm, LeftHand, RightHand
}

public partial class StateMachineBehaviour : ScriptableObject {
    public virtual void OnStateEnter(Animator a, AnimatorStateInfo s, int l) {}
    public virtual void OnStateUpdate(Animator a, AnimatorStateInfo s, int l) {}
    public virtual void OnStateExit(Animator a, AnimatorStateInfo s, int l) {}
    /// <summary>
    /// Settle and Update call only OnStateEnter, OnStateUpdate and OnStateExit, so OnStateMove,
    /// OnStateIK and the state-machine callbacks never run in this stub, unlike Unity, which calls
    /// them during its animation update.
    /// </summary>
    public virtual void OnStateMove(Animator a, AnimatorStateInfo s, int l) {}
    public virtual void OnStateIK(Animator a, AnimatorStateInfo s, int l) {}
    public virtual void OnStateMachineEnter(Animator a, int h) {}
    public virtual void OnStateMachineExit(Animator a, int h) {}
}

public partial struct AnimatorStateInfo {
    internal string fullName;
    public int fullPathHash { get; internal set; }
    public int shortNameHash { get; internal set; }
    public float normalizedTime { get; internal set; }
    public float length { get; internal set; }
    public bool IsName(string name) {
        int h = Animator.StringToHash(name);
        return h == fullPathHash || h == shortNameHash;
    }
}

public partial class AnimationClip : Object {
}

public partial class RuntimeAnimatorController : Object {}

public partial class AnimatorOverrideController : RuntimeAnimatorController {
    Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
    public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    public AnimationClip this[string name] {
        get => clips.TryGetValue(name, out var c) ? c : null;
        set => clips[name] = value;
    }
}

public partial class Animator : Behaviour {
    // A state the host defined: length in seconds, optional next state once normalizedTime passes 1, attached behaviours,
    // optional bool `when` that enters it from any other state while the bool is set (an Any State transition).
    class State {
        public string name; public float length = 1f; public string next, when;
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
    }

    // The runtime data, kept in one holder that Instantiate shares and OnCloned copies.
    class Data {
        public Dictionary<string, float> floats = new Dictionary<string, float>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public Dictionary<string, int> ints = new Dictionary<string, int>();
        public Dictionary<string, State> states = new Dictionary<string, State>();
        public Dictionary<HumanBodyBones, Transform> bones = new Dictionary<HumanBodyBones, Transform>();
        public string firstState;
        public State current;        // the state Play or a transition selected
        public State entered;        // the state whose behaviours got OnStateEnter and not yet OnStateExit
        public float stateTime;
    }
    Data d = new Data();
    Dictionary<string, float> floats => d.floats;
    Dictionary<string, bool> bools => d.bools;
    Dictionary<string, int> ints => d.ints;
    Dictionary<string, State> states => d.states;
    Dictionary<HumanBodyBones, Transform> bones => d.bones;
    string firstState { get => d.firstState; set => d.firstState = value; }
    State current { get => d.current; set => d.current = value; }
    State entered { get => d.entered; set => d.entered = value; }
    float stateTime { get => d.stateTime; set => d.stateTime = value; }

    public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    public bool isInitialized => runtimeAnimatorController != null || states.Count > 0;

    public static int StringToHash(string name) {
        unchecked {
            uint h = 2166136261;
            foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
            return (int)h;
        }
    }

    // ---- host side ----
    public void AddState(string name, float length = 1f, string next = null, string when = null) {
        name = Strip(name);
        if (!states.TryGetValue(name, out var s)) { s = new State { name = name }; states[name] = s; }
        s.length = length > 0 ? length : 1f; s.next = next == null ? null : Strip(next); s.when = when;
        firstState ??= name;
    }
    public void AddStateBehaviour(string stateName, StateMachineBehaviour b) => GetState(Strip(stateName)).behaviours.Add(b);
    public void SetBoneTransform(HumanBodyBones bone, Transform t) => bones[bone] = t;

    // ---- parameters ----
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    public void SetInteger(string name, int value) => ints[name] = value;
    /// <summary>
    /// A trigger here is a bool that stays true until SetBool clears it, unlike Unity, which resets
    /// a trigger once a transition consumes it.
    /// </summary>
    public void SetTrigger(string name) => bools[name] = true;

    public Transform GetBoneTransform(HumanBodyBones bone) => bones.TryGetValue(bone, out var t) ? t : null;

    // ---- states ----
    // Without a normalizedTime, playing the state that is already current keeps its time (as Unity).
    public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) {
        // An unknown state name is created here and then played, unlike Unity, which only logs
        // that the state could not be found.
        var s = GetState(Strip(stateName));
        if (s == current && float.IsNegativeInfinity(normalizedTime)) return;
        current = s;
        stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * s.length;
    }

    /// <summary>
    /// layerIndex is ignored and every layer reads the one base-layer state, unlike Unity, which
    /// keeps a current state per layer.
    /// </summary>
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
        if (current == null && firstState != null) current = states[firstState];
        return Info(current, stateTime);
    }

    static string Strip(string n) => n != null && n.StartsWith("Base Layer.") ? n.Substring("Base Layer.".Length) : n;

    State GetState(string name) {
        if (!states.TryGetValue(name, out var s)) { s = new State { name = name }; states[name] = s; firstState ??= name; }
        return s;
    }


    static AnimatorStateInfo Info(State s, float time) {
        if (s == null) return new AnimatorStateInfo { length = 1f };
        int dot = s.name.LastIndexOf('.');
        return new AnimatorStateInfo {
            fullName = "Base Layer." + s.name,
            fullPathHash = StringToHash("Base Layer." + s.name),
            shortNameHash = StringToHash(dot >= 0 ? s.name.Substring(dot + 1) : s.name),
            normalizedTime = time / s.length,
            length = s.length,
        };
    }

    // Pending exit/enter calls for a state change made since the last frame.
    void Settle() {
        int guard = 0;
        while (entered != current && guard++ < 16) {
            if (entered != null) {
                var old = entered; var info = Info(old, stateTime);
                foreach (var b in old.behaviours.ToArray()) b.OnStateExit(this, info, 0);
            }
            entered = current;
            if (current != null) {
                var now = current;
                foreach (var b in now.behaviours.ToArray()) b.OnStateEnter(this, Info(now, stateTime), 0);
            }
        }
    }

    void Update() {
        if (current == null && firstState != null) { current = states[firstState]; stateTime = 0f; }
        foreach (var w in states.Values) if (w.when != null && w != current && GetBool(w.when)) { current = w; stateTime = 0f; break; }
        Settle();
        if (current == null) return;
        float before = stateTime / current.length;
        stateTime += Time.deltaTime;
        var s = current;
        foreach (var b in s.behaviours.ToArray()) b.OnStateUpdate(this, Info(s, stateTime), 0);
        if (current == s && s.next != null && before < 1f && stateTime / s.length >= 1f) {
            current = GetState(s.next); stateTime = 0f;
            Settle();
        }
    }

    internal void OnCloned() {
        var o = d;
        d = new Data {
            floats = new Dictionary<string, float>(o.floats), bools = new Dictionary<string, bool>(o.bools),
            ints = new Dictionary<string, int>(o.ints), firstState = o.firstState, stateTime = o.stateTime,
        };
        // bones inside the cloned hierarchy point at their clones
        var root = transform.root;
        foreach (var kv in o.bones) d.bones[kv.Key] = kv.Value == null ? null : (FindClone(root, kv.Value) ?? kv.Value);
        foreach (var kv in o.states) {
            var s = new State { name = kv.Value.name, length = kv.Value.length, next = kv.Value.next, when = kv.Value.when };
            foreach (var b in kv.Value.behaviours) s.behaviours.Add(Object.Instantiate(b));
            d.states[kv.Key] = s;
        }
        d.current = o.current == null ? null : d.states[o.current.name];
    }

    // the transform under root at the same path (by names and sibling indexes) as t has under its own root
    static Transform FindClone(Transform root, Transform t) {
        var path = new List<int>();
        for (var x = t; x.parent != null; x = x.parent) path.Insert(0, x.GetSiblingIndex());
        var r = root;
        foreach (int i in path) { if (i >= r.childCount) return null; r = r.GetChild(i); }
        return r.name == t.name ? r : null;
    }
}

public partial class Animation : Behaviour {
    public string playing { get; private set; }
    /// <summary>
    /// This stub only records the name and always returns true, unlike Unity, which returns false
    /// when no clip has that name.
    /// </summary>
    public bool Play(string animation) { playing = animation; return true; }
}
}
