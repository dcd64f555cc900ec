/*
 * Runs the end-of-level screen. Start records the level played, hides the other canvases, waits,
 * shows the menu, then starts the scoring, button-unlock, ad and optional star coroutines
 * together. finish scores once, updates GameManager's money, gems and best score, advances inlevel
 * on a win and saves. Retry and change_scene do nothing until debug sets active_end.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class Ending : MonoBehaviour {
	public GameObject menu;
	public bool txt_level;
	public CountdownTimer CDtimer;
	public bool   get_plus_gros_temps;
	public Vector2 Random_Bonus;
	public float wait;
	public int ilvl;
	public string ifwin;
	public string iflose;
	public bool boost_end;
	public bool SuperStar;
	public AudioSource Audio_star;
	public GroupUi GStar;
	public AudioSource son_win;
	public AudioSource son_los;
	public Text  fin_score;
	private bool end;
	private bool active_end;
	private int played_level;

	IEnumerator Start () {
		// finish moves inlevel to the next level on a win; Retry replays this one.
		played_level = GameManager.me.inlevel;

		autre ();
		yield return new WaitForSeconds (wait);
		menu.SetActive (true);
		StartCoroutine ("finish");
		StartCoroutine ("debug");
		StartCoroutine ("pub");

		if (SuperStar) {
			StartCoroutine ("Star");
		}

	}
	/// <summary>
	/// Hides the menu, deactivates every canvas except this object's own, and looks up the scene's
	/// countdown timer; finish skips the time bonus if none is found.
	/// </summary>
	public void autre () {
		menu.SetActive (false);
		CDtimer = GameObject.FindObjectOfType<CountdownTimer>();
		Debug.Log (" Start ENDING");

		var canvas = new List<Canvas> (GameObject.FindObjectsOfType<Canvas> ()).
		Where(c => c.gameObject != gameObject).
		ToList ();

		foreach (Canvas c in canvas) {
			c.gameObject.SetActive(false);
		}

		var Basic_anims = new List<Basic_anim> (GameObject.FindObjectsOfType<Basic_anim> ())
			.Where (p => p.bot)
				.ToList ();

		foreach (Basic_anim p in Basic_anims) {
		}

	}
	IEnumerator Star(){
		// The level played: on a win, finish moves inlevel to the next level during the reveal.
		int star_level = played_level % GameManager.me.lvl_star.Count;
		if (easy.me.youwin) {
			GameManager.me.lvl_star [star_level]++;
		}

		yield return new WaitForSeconds (wait);

		// Reveals up to five stars 0.15 s apart; with 3 stored stars, the sound and change fire
		// only for i = 1, 2 and 3.
		for (int i = 1; i < 6; i++) {
			yield return new WaitForSeconds (0.15f);
			if (GameManager.me.lvl_star [star_level]>=i){
				this.Audio_star.Play ();
				this.GStar.change (i);
			}
		}
		yield return new WaitForSeconds (0.15f);
		yield return new WaitForSeconds (0.15f);
		yield return new WaitForSeconds (0.15f);

	}
	void Update () {
		if (active_end) {
		}
	}

	public void Retry () {
		if (!active_end)
			return;

		Debug.Log ("Change Reload");
		// Undoes the increment finish makes on a win, so the same level reloads.
		GameManager.me.inlevel = played_level;
		Application.LoadLevel (GameManager.me.LevelTable[GameManager.me.inlevel % GameManager.me.LevelTable.Length]);
	}
	public void change_scene () {
		if (!active_end)
			return;
		Debug.Log ("Change Scene");

		Application.LoadLevel ("Menu");
	}

	IEnumerator finish(){
		// end makes the scoring run only once, even if finish is started again.
		if (!end) {
			end = true;
			yield return new WaitForSeconds (0.25f);
			easy.me.score += (int)Random.Range(Random_Bonus.x,Random_Bonus.y);
			int total=0;

			// The total is the game score (already holding the random bonus), plus the distance
			// score, plus the score of each pot item; a total of zero or less becomes 10.
			int score = easy.me.score+easy.me.score_distance;
			if (easy.me.inpot.Count != 0) {
				foreach (easy.control items in easy.me.inpot) {
					score += items.score;
				}
			}




			GameManager.me.ilvl += ilvl;

			if (score <= 0) {
				score = 10;
			}

			string base_text="Good Game";

			if (easy.me.youwin) {
				base_text="You Win";
				if(son_win!=null){
				son_win.Play ();
				}
			}else if(son_los!=null){
				son_los.Play ();
			}

			Debug.Log("GameManager.me.inlevel"+GameManager.me.inlevel);
			if (txt_level) {
				base_text += "\nLevel " +GameManager.me.inlevel;
			}
			if (CDtimer != null) {
				base_text += "\nTime "  + string.Format("{0}:{1}", CDtimer.m_seconds, (int)CDtimer.m_miliseconds);

				// Seconds and milliseconds are joined as digits, not added: 12 and 5 give 125.
				int bonus_time = int.Parse(string.Format("{0}{1}", CDtimer.m_seconds, (int)CDtimer.m_miliseconds));
				score += bonus_time;
				}



			// The Best line shows the stored record before this score can replace it, and is left
			// out while that record is 0.
			if (GameManager.me.lvl [GameManager.me.inlevel % GameManager.me.lvl.Count] == 0 ) {
				fin_score	.text = base_text + "\n" + score + "\n";
			} else {
				fin_score	.text = base_text + "\n" + score + "\nBest: " + GameManager.me.lvl [GameManager.me.inlevel%GameManager.me.lvl.Count];
			}

			GameManager.me.money += score;
			// Gems scale with the level: a score of 100 on level 3 gives 500.
			GameManager.me.gemme += score * (2 + GameManager.me.inlevel);

			if (score > GameManager.me.lvl [GameManager.me.inlevel % GameManager.me.lvl.Count]) {
				GameManager.me.lvl [GameManager.me.inlevel % GameManager.me.lvl.Count] = score;
			}

			if (easy.me.youwin && GameManager.me.inlevel!=49) {
				GameManager.me.inlevel++;
			}

			yield return new WaitForSeconds (1.5f);
			GameManager.me.StartCoroutine("saveProgress");
		}
	}
	IEnumerator debug(){
		yield return new WaitForSeconds (1.5f);
		active_end = true;
	}
	/// <summary>
	/// Runs the GameManager ad cycle; if an ad is ready, it clears the flag and schedules after_pub
	/// on GameManager 35 seconds later.
	/// </summary>
	IEnumerator pub(){
		yield return new WaitForSeconds (0.75f);
		GameManager.me.adz_cycle ();
		if(GameManager.me.pub_ready)
		{
			GameManager.me.Invoke ("after_pub", 35f);
			GameManager.me.pub_ready = false;
		}
	}
}
