/*
 * Points a UI arrow at the target held in easy.me.objend, and hides the arrow when there is no
 * target or no easy.me.iam. With look_all, check re-picks that target every half second from
 * Finish-tagged objects through easy.me.proche. With check_boss, LateUpdate sets the target to
 * easy.me.boss on every frame.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class flechelook : MonoBehaviour {

	public RectTransform rec;
	public Image img;

	public string na;

	public bool look_all= false;

	public bool check_boss;


	// Use this for initialization
	void Start () {

		rec= gameObject.GetComponent<RectTransform>();
		img= gameObject.GetComponent<Image>();


		if(look_all){
			InvokeRepeating("check",0.5f,0.5f);
		}
	}

	void check () {

		easy.me.objend= easy.me.proche(GameObject.FindGameObjectsWithTag("Finish").ToList<GameObject>(),easy.me.iam.transform.position);
		na= easy.me.objend.name;
	}
	
	// Update is called once per frame
	void LateUpdate () {

		if(check_boss){
			easy.me.objend= easy.me.boss;
		}

		if(easy.me.objend && easy.me.iam!=null){

			//	set rotation
			Vector3 angles= rec.eulerAngles;
			Vector3 relativePoint = easy.me.objend.transform.position;
			Vector3 localTarget = Camera.main.gameObject.transform.InverseTransformPoint(relativePoint);
			// Atan2(x, z) gives the target's bearing in camera space. For example, a target
			// straight to the right (x=1, z=0) gives 90, so z becomes -90 and the arrow turns a
			// quarter turn clockwise.
			float angle = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
			angles.z= -angle;
			rec.eulerAngles= angles;

			//	active it
			img.enabled= true;

		}else{


			//	hide it
			img.enabled= false;

		}
	}
}
