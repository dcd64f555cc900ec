using UnityEngine;
using UnityEngine.UI;

public class console : MonoBehaviour {
	public Text tt;
	public Basic_anim basic;
	// Update is called once per frame
	void Update () {
		if (basic!=null) {
			// Shows can_move followed directly by the target's name, with no separator.
			tt.text = basic.can_move + basic.Target.name;
		}
	}
}
