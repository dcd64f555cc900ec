/*
 * On start, gives the fastbouton children, in order, the icons of the skill ids in
 * GameManager.me.igot_now_skill, and sets each button's action and sevent to its slot index.
 */
using UnityEngine;
using UnityEngine.UI;

public class skillBar : MonoBehaviour {

	public GameObject bt_skill;
	public Sprite[] ico;


	public fastbouton[] fast;


	// Use this for initialization
	void Start () {


		fast= GetComponentsInChildren<fastbouton>();

		for(int i= 0; i<GameManager.me.igot_now_skill.Count; i++){

			Sprite spr=	ico[GameManager.me.igot_now_skill[i]];

			fast[i].GetComponent<Image>().sprite=	spr;
			fast[i].action= i;
			fast[i].sevent= i;

		}



	}
	

	void Update () {
	
	}




}
