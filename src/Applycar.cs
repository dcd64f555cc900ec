using UnityEngine;

/// <summary>
/// Builds car prefabs by fitting body models onto the car template and moving its wheel suspensions
/// to the wheel nodes of each body.
/// </summary>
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

	/// <summary>
	/// The body's first child must hold four nodes named o.name plus each sroue suffix; if one is
	/// missing, Find returns null and this throws.
	/// </summary>
	public void create(GameObject o){
		var player = Instantiate (car);
		var body = Instantiate (o);
		var body_car = player.transform.Find ("body").gameObject;
		player.name = o.name;
		// Each tire pairs with the suspension of the same letter below: Bd with FL, Bg with RR, Ad
		// with FR, Ag with RL.
		roue_Bd = player.transform.Find("suspensionFL/wheel/rim/tire").gameObject;
		roue_Bg = player.transform.Find("suspensionRR/wheel/rim/tire").gameObject;
		roue_Ad = player.transform.Find("suspensionFR/wheel/rim/tire").gameObject;
		roue_Ag = player.transform.Find("suspensionRL/wheel/rim/tire").gameObject;
		body.transform.parent = body_car.transform;
		body.transform.localPosition = vv;

		var SA = player.transform.Find("suspensionFL").gameObject;
		var SB = player.transform.Find("suspensionRR").gameObject;
		var SC = player.transform.Find("suspensionFR").gameObject;
		var SD = player.transform.Find("suspensionRL").gameObject;

		Debug.Log ("" + o.name);
		var SRD = body.transform.GetChild (0).transform.Find(o.name + sroue_Bd).gameObject;
		var SRG = body.transform.GetChild(0).transform.Find(o.name + sroue_Bg).gameObject;
		var SRA = body.transform.GetChild(0).transform.Find(o.name  + sroue_Ad).gameObject;
		var SRC = body.transform.GetChild(0).transform.Find(o.name+ sroue_Ag).gameObject;

		// Suspensions are moved while the wheel nodes still sit in the body hierarchy, so they
		// take the model's wheel positions before the reparenting below.
		SA.transform.position = SRD.transform.position;
		SB.transform.position = SRG.transform.position;
		SC.transform.position = SRA.transform.position;
		SD.transform.position = SRC.transform.position;

		SRD.transform.parent = roue_Bd.transform;
		SRG.transform.parent = roue_Bg.transform;
		SRA.transform.parent = roue_Ad.transform;
		SRC.transform.parent = roue_Ag.transform;

		// Once under the tire, each wheel node is centred on it and then given its own local
		// rotation.
		SRD.transform.localPosition = Vector3.zero;
		SRG.transform.localPosition =Vector3.zero;
		SRA.transform.localPosition = Vector3.zero;
		SRC.transform.localPosition =Vector3.zero;

		SRD.transform.localEulerAngles = vA;
		SRG.transform.localEulerAngles = vB;
		SRA.transform.localEulerAngles = vC;
		SRC.transform.localEulerAngles = vD;
	}
}
