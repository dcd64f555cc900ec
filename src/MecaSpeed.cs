using UnityEngine;

public class MecaSpeed : MonoBehaviour {

	public Animator anime;
	public string go;
	public AudioSource son;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(ETCInput.GetButtonDown("ball"))
		{
			// go must name a state on the Base Layer, because Play looks it up by full path.
			anime.Play("Base Layer."+go);
			if(son!=null)
				son.Play ();
		}
	}
}
