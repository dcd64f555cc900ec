/*
 * When ready is ticked, even in the editor, it renames every GameController-tagged object to its
 * index, then clears the flag.
 */
using UnityEngine;
[ExecuteInEditMode]
public class SetupVillage : MonoBehaviour {


	public bool ready;

	public GameObject[] oo;
	public GameObject bt;


	void Start () {
	}
	

	void Update () {
		

		

		if(ready){
			ready= false;
			oo= GameObject.FindGameObjectsWithTag("GameController");
			for(int i=0;i<oo.Length;i++){
				oo[i].name= i.ToString();
			}
		}


	}









}
