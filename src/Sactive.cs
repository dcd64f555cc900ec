/*
 * Decides once at Start, according to atstart, whether this object stays active. The checks cover
 * level time, local x position, game finish and GameManager pow; any other value leaves it as it
 * is.
 */
using UnityEngine;

public class Sactive : MonoBehaviour {

	[SerializeField]
	public enum Do{
		time,
		Distance,
		rand,
		isfinish,
		pow,
		life,
		nothing
	}
	public Do atstart;
	public Do inupdate;

	// Use this for initialization
	void Start () {
		InvokeRepeating("fake",0.1f,0.1f);
		if (atstart == Do.time) {
			// For example, an object that starts 3 s after the level loads is hidden, and one that
			// starts at 1 s is kept.
			if (Time.timeSinceLevelLoad > 2.5f) {
				gameObject.SetActive(false);
			} else {
				gameObject.SetActive(true);
			}
		} else	if (atstart == Do.Distance) {
			// Hidden unless its local x is -10 or lower.
			if (transform.localPosition.x > -10)
				gameObject.SetActive (false);
		}  else	if (atstart == Do.isfinish) {
			if (easy.me.isfinish)
				gameObject.SetActive (false);
		}  else	if (atstart == Do.pow) {
			if(GameManager.me.pow == 0)
				gameObject.SetActive (false);
		}
	}

	void fake(){
	}
}
