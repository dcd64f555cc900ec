using UnityEngine;

using UnityEngine.UI;

public class Txt : MonoBehaviour
{
	public TextMesh txt;
	public int Dmg;
	// Use this for initialization
	void Start ()
	{
		// Shows the damage number, then removes itself after one second.
		txt.text = Dmg.ToString();
		Destroy (gameObject, 1.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
