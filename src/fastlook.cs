/*
 * Each late frame, turns this object smoothly toward the direction player faces, at rate Speed.
 */
using UnityEngine;


public class fastlook : MonoBehaviour {

	public Transform player;
	public float Speed;

	void Start() { 
	
	}
 void LateUpdate(){
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(player.forward),Time.deltaTime * Speed);
}
}
