/*
 * In Awake, multiplies each child particle system's start size by the first Growup found's lvl
 * plus one, so lvl 2 triples the size.
 */
using UnityEngine;

public class particuleScale : MonoBehaviour {

	void Awake () {
	
		var parti  = gameObject.GetComponentsInChildren<ParticleSystem>();
		var lvl = FindObjectOfType<Growup>().lvl;
		foreach (var par in parti) {
			par.startSize *=(lvl+1);
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
