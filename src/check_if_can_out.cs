/*
 * A trigger toggles between being in a car and on foot. ready is cleared while a collider stays in
 * the trigger and set when it exits, both only while easy.me.is_on. Update shows obj only while
 * ready. The bouton method acts only when ready.
 */
using UnityEngine;

public class check_if_can_out : MonoBehaviour {


	public bool ready;

	public GameObject obj;
	public GameObject[] forcar;
	public GameObject[] forplayer;
	public GameObject[] Obj_Set_Active;

	public bool secure;

	public bool incar;
	public GameObject player;

	public void bouton()
	{

		if(!ready) return;

		incar = !incar;

		Debug.Log("CHECKPOSe" +incar);

	    

	        // Each listed object flips its own active state, so objects start in opposite states
	        // and swap each time.
	        if (Obj_Set_Active.Length > 0)
	            foreach (GameObject gm in Obj_Set_Active)
	                gm.SetActive(!gm.activeSelf);


		if(incar)
		{

		}else
		if(!incar)
		{
			
			// On leaving the car, the player is placed at this trigger's position.
			player.transform.position = transform.position;
			
		}

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	


		if(easy.me.pos_out != null)
		{



		}

	if(ready)
	{
		
		obj.SetActive(true);
		
	}else
	{
		
		obj.SetActive(false);
		
	}

	}

	void OnTriggerStay(Collider Other)
	{
		if(easy.me.is_on)
		ready = false;

	}

	void OnTriggerExit(Collider Other)
	{


		if(easy.me.is_on)
		ready = true;

	}


}
