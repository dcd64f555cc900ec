/*
 * After a 0.02 s wait, gives this panel's slider and root to ChangeLook.me, runs its check, and
 * wires the mask and color buttons to its methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class fast_button : MonoBehaviour {

	public Button buymask,buycolor;
	public Slider slid;
	public GameObject root;
	public bool onetime;
	
	// Use this for initialization
	IEnumerator  Start () {
		yield return new WaitForSeconds(0.02f);
		// The onetime flag stops the listeners being added a second time if Start runs again on
		// this component.
		if (!onetime) {
			onetime = true;
			ChangeLook.me.slide = slid;
			ChangeLook.me.Root = root;
			ChangeLook.me.check ();
			buymask.onClick.AddListener (() => {
				ChangeLook.me.destroy_mask ();
			});
			buycolor.onClick.AddListener (() => {
				ChangeLook.me.change_mat ();
			});
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
