/*
 * Holds inspector-set fields for a GameObject: a Do choice, two flags, two integers that Set_iam
 * and Set_type overwrite, and a bouton reference; calcul always returns zero.
 */
using UnityEngine;
public class Help_Active : MonoBehaviour {
	public bool active;
	[SerializeField]
	public enum Do {
		Money,Gemme,Dollar,Igot,GameEnd,GameStart
	}
	public Do doo;
	public bool its;
	public int iam;
	public int type;
	public bouton  bt;
	public void Set_iam(int m) {
		iam=m;
	}
	public void Set_type(int t) {
		type= t;
	}
	void  Awake () {
	}
	public int calcul() {
		return 0;
	}
	// Update is called once per frame
	void Update () {
		bool one = its;
		if(one !=its) {
			if(bt!=null) {
			} else {
				gameObject.SetActive(its);
			}
		}
	}
}
