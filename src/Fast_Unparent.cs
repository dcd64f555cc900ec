using UnityEngine;

public class Fast_Unparent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Detaching in Start keeps the current world position, but the object no longer follows
        // the old parent's movement, rotation or scale.
        transform.parent = null;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
