/*
 * Runs a level-select camera over every Pays in the scene. Until START is pressed, it hovers above
 * the selected city, shows its names and flag, and steps select with the "droite" and "gauche"
 * buttons. It then records the choice in GameManager and loads Level1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[ExecuteInEditMode]
public class pays_camera : MonoBehaviour {

	public Pays selection;

	public List<Pays> Level;
	public List<Transform> lvl;
	public int select;

	public Transform me;
	public Text txt_city;
	public Text txt_pays;
	public Text txt_gold;
	public Text txt_atk;
	public Image flag;

	public GameObject Star;


	public bool ready;

	public GameObject Loading;

	public float Distance;

	public Sprite fake_flag;

	public Text BestScore;
	public GroupUi BestStart;

	void Start () {

		Level = FindObjectsOfType<Pays>().ToList();
		lvl.Clear();
		for(int a=0; a<Level.Count; a++) {
			if(Level[a].obj_city.Count > 0) {
				// Only each country's first city goes into lvl, and countries without cities are
				// skipped.
				lvl.Add( Level[a].obj_city[0] );
			}
			foreach(Transform ds in Level[a].obj_city){

			}
			
		}

		select = Random.Range(0,lvl.Count);
	
	}

	void Update () {

		if(!ready) {
			me = lvl[select].transform;
			// The country is read from the city's parent, so each city must be a direct child of a
			// Pays.
			selection = lvl[select].parent.GetComponent<Pays>();

			Vector3 cam_pos = lvl[select].transform.localPosition;
			cam_pos += lvl[select].transform.up *Distance;
			transform.position = cam_pos;

			txt_city.text = me.name;
			txt_pays.text = selection.name;
			if(selection.flag == null) {
				flag.sprite = fake_flag;
			} else {
				flag.sprite = selection.flag;
			}

			transform.LookAt(Vector3.zero);
			if(ETCInput.GetButton("droite")){
				select ++;
			}
			if(ETCInput.GetButton("gauche")){
				select --;
			}
		}

		txt_gold.text = GameManager.me.money.ToString();

		// Wraps select before it indexes GameManager's arrays: -1 becomes lvl.Count-1, and
		// lvl.Count becomes 0.
		if(select < 0) {
			select = lvl.Count-1;
		}
		if(select >= lvl.Count){
			select = 0;
		}

		BestScore.text = "Best: "+ GameManager.me.lvl[select].ToString();
		BestStart.change(GameManager.me.lvl_star[select]);
		
		if(GameManager.me.lvl[select] != 0) {
			Star.SetActive(true);
		}else{
			Star.SetActive(false);
		}

		if(ETCInput.GetButton("START")){
			Loading.SetActive(true);
			ready = true;
			GameManager.me.inlevel = select;

			SceneManager.LoadScene("Level1");
		}

	}
}
