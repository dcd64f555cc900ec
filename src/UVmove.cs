using UnityEngine;

public class UVmove : MonoBehaviour {

	public Renderer r;
	public float x;
	public float speed;
	void Start () {
		r = GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// x grows without reset and scrolls the texture along V at speed per second.
		x += Time.deltaTime * speed;
		r.material.mainTextureOffset = new Vector2 (0, x);
	}
}
