/*
 * Swaps this object's Image sprite for one of the sprites stored on the GameManager prefab in
 * Resources. The Do value picks which sprite is used. ExecuteInEditMode makes OnEnable and Start
 * run in the editor as well.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class Image_help : MonoBehaviour {
	[SerializeField]
	public enum Do{basic,Money,Gemme,splash,left,right,play};
	/// <summary>
	/// Lets Restart be run from the field's right-click menu in the inspector, so a changed choice
	/// is applied without entering play mode.
	/// </summary>
	[ContextMenuItem("Restart", "Restart")]   
	public Do doo;
	public Image   img;
	public GameManager Gm;


	void OnEnable() {
		 var prefab = Resources.Load("GameManager") as GameObject;
		Gm = prefab.GetComponent<GameManager>();
	}
	public void Restart() {
		var prefab = Resources.Load("GameManager") as GameObject;
		Gm = prefab.GetComponent<GameManager>();

		// A null sprite leaves the current one in place. So do left and right, which have no case.
		switch(doo) {
		case Do.basic :
				if(Gm.image_buy!=null)
					gameObject.GetComponent<Image>().sprite =Gm.image_buy;
			break;
		case Do.splash :
			if(Gm.image_splash!=null)
				gameObject.GetComponent<Image>().sprite =Gm.image_splash;
			break;
		case Do.Money :
			if(Gm.image_money!=null)
				gameObject.GetComponent<Image>().sprite =Gm.image_money;
			break;
		case Do.play :
			if(Gm.image_play!=null)
				gameObject.GetComponent<Image>().sprite =Gm.image_play;
			break;
		case Do.Gemme :
			if(Gm.image_gemme!=null)
				gameObject.GetComponent<Image>().sprite =Gm.image_gemme;
			break;
		}
	}
	// Use this for initialization
	void Start () {
		Restart();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
