using UnityEngine;

public class GroundSecure : MonoBehaviour {
    public Vector3 Vv;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // Every frame, anything that has fallen below y = -50 is put back at Vv.
        if(transform.position.y < -50)
        {
            transform.position = Vv;
        }
	}
}
