/*
 * Builds an AnimatorOverrideController on top of the animator's current controller, swaps in each
 * listed replacement clip, then installs it on the animator.
 */
using UnityEngine;

public class AnimationClipOverrides : MonoBehaviour
{
    [SerializeField]
    private AnimationClipOverride[] clipOverrides;

    public void Init(Animator animator)
    {
        Debug.Log("Init");
        AnimatorOverrideController aoc = new AnimatorOverrideController();
        aoc.runtimeAnimatorController = animator.runtimeAnimatorController;
        foreach (var overrideClip in clipOverrides)
        {
            // Indexing by clip name replaces that clip wherever the base controller uses it.
            aoc[overrideClip.clipNamed] = overrideClip.overrideWith;
        }
        animator.runtimeAnimatorController = aoc;
    }

    [System.Serializable]
    private class AnimationClipOverride
    {
        public string clipNamed;
        public AnimationClip overrideWith;
    }
}
