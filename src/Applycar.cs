/*
 * Builds playable cars by cloning the car template and a body model, then fitting the template's
 * four suspensions to the wheels found inside the body. The methods one and all only choose which
 * body models go through create. For each model, create parents the body clone under the
 * template's "body" child at offset vv. It then looks up four wheel objects under the body's first
 * child, moves each suspension onto its wheel, and puts the wheel under that suspension's tire at
 * local position zero with rotation vA to vD.
 */
using UnityEngine;

public class Applycar : MonoBehaviour
{
	public GameObject car;
	public GameObject body;
	public GameObject[] bodys;
	public GameObject roue_Bd;
	public GameObject roue_Bg;
	public GameObject roue_Ad;
	public GameObject roue_Ag;
	public Vector3 vv;

	public string sroue_Bd;
	public string sroue_Bg;
	public string sroue_Ad;
	public string sroue_Ag;

	public Vector3 vA;
	public Vector3 vB;
	public Vector3 vC;
	public Vector3 vD;
	public void one(){
		create (body);
	}

	public void all(){
		foreach(GameObject b in bodys){
			create (b);
		}
	}

	public void create(GameObject o){
		var player = Instantiate (car);
		// The body clone's own name gains Unity's "(Clone)" suffix, so the wheel lookups below use
		// the source name o.name instead.
		var body = Instantiate (o);
		var body_car = player.transform.Find ("body").gameObject;
		player.name = o.name;
		// These fields are overwritten on every create call, so after all() they point at the
		// tires of the last car built.
		roue_Bd = player.transform.Find("suspensionFL/wheel/rim/tire").gameObject;
		roue_Bg = player.transform.Find("suspensionRR/wheel/rim/tire").gameObject;
		roue_Ad = player.transform.Find("suspensionFR/wheel/rim/tire").gameObject;
		roue_Ag = player.transform.Find("suspensionRL/wheel/rim/tire").gameObject;
		body.transform.parent = body_car.transform;
		body.transform.localPosition = vv;

		var susp_FL = player.transform.Find("suspensionFL").gameObject;
		var susp_RR = player.transform.Find("suspensionRR").gameObject;
		var susp_FR = player.transform.Find("suspensionFR").gameObject;
		var susp_RL = player.transform.Find("suspensionRL").gameObject;

		Debug.Log ("" + o.name);
		// Each wheel name is the model name followed by a suffix field: the sroue_Bd wheel goes
		// with suspensionFL, sroue_Bg with suspensionRR, sroue_Ad with suspensionFR and sroue_Ag
		// with suspensionRL. If a wheel name is not found, Find returns null and reading
		// .gameObject throws.
		var wheel_Bd = body.transform.GetChild (0).transform.Find(o.name + sroue_Bd).gameObject;
		var wheel_Bg = body.transform.GetChild(0).transform.Find(o.name + sroue_Bg).gameObject;
		var wheel_Ad = body.transform.GetChild(0).transform.Find(o.name  + sroue_Ad).gameObject;
		var wheel_Ag = body.transform.GetChild(0).transform.Find(o.name+ sroue_Ag).gameObject;

		// Suspensions are placed on the wheels before the wheels are reparented, so each tire, and
		// the wheel zeroed onto it, ends up where the body model had its wheel.
		susp_FL.transform.position = wheel_Bd.transform.position;
		susp_RR.transform.position = wheel_Bg.transform.position;
		susp_FR.transform.position = wheel_Ad.transform.position;
		susp_RL.transform.position = wheel_Ag.transform.position;

		wheel_Bd.transform.parent = roue_Bd.transform;
		wheel_Bg.transform.parent = roue_Bg.transform;
		wheel_Ad.transform.parent = roue_Ad.transform;
		wheel_Ag.transform.parent = roue_Ag.transform;

		wheel_Bd.transform.localPosition = Vector3.zero;
		wheel_Bg.transform.localPosition =Vector3.zero;
		wheel_Ad.transform.localPosition = Vector3.zero;
		wheel_Ag.transform.localPosition =Vector3.zero;

		wheel_Bd.transform.localEulerAngles = vA;
		wheel_Bg.transform.localEulerAngles = vB;
		wheel_Ad.transform.localEulerAngles = vC;
		wheel_Ag.transform.localEulerAngles = vD;
	}
}
