/*
 * Asset with no logic that stores one attack setup: clip, speed, timer, damage multiplier,
 * effects, sound, direction, boost, shot object and curve.
 */
using UnityEngine;


public class sciptable :ScriptableObject{

	public string _name= "Normal";

	public AnimationClip animation;

	public float flichValue;

	public float speedAnimation= 1.0f;
	public float attackTimer= 0.5f;
	public float multipleDamage= 1.0f;

	public bool speedTuning;

	public GameObject attackFX;
	public AudioClip soundFX;

	public Basic_anim.Direction_vector direct;

	public float boost;
	public bool ready= false;

	public GameObject shoot;

	public AnimationCurve curve;

}
