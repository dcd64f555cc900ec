/*
 * Cooldown action button. Pressing it while interactable raises one of four static events, picked
 * by doo, and restarts the timer. Update then fills the image from 0 to 1 over FinishTime seconds
 * and makes the button interactable again only when the fill is full. The static me holds the most
 * recently awakened instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class newbouton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	public Image img;
	public Button bt;
	public delegate void atk();
	public static event atk onatk;
	public static event atk ondef;
	public static event atk onboost;
	public static event atk onbot;
	public static newbouton me {
		get;private set;
	}

	public enum doing{
		doatk,
		dodef,
		doboost,
		dobot,
	}

	public doing doo;
	public int action;
	public string trigger;
	public string str;
	public float t;
	public float FinishTime = 1;                         // You can decide the range as per your requirement
	
	private float ElapsedTime;

	void Awake(){ me = this; }

	/// <summary>
	/// Each event is null when nothing has subscribed, so raising it is skipped in that case.
	/// </summary>
	public void doatk(){	if(onatk != null) onatk();	}
	public void dodef(){	if(ondef != null) ondef();	}
	public void doboost(){	if(onboost != null) onboost();	}
	public void dobot(){	if(onbot != null) onbot();	}
	public void OnPointerUp(PointerEventData eventData){}
	public void OnPointerDown(PointerEventData eventData)
	{
		if (!bt.interactable) return;
		// This calls a method by the enum value's name, so each doing member must keep exactly the
		// name of its method; renaming either one stops the call.
		Invoke (doo.ToString (), 0);
		ElapsedTime = 0f;
	}

	void Start () {
		img = gameObject.GetComponent<Image> ();
		bt = gameObject.GetComponent<Button> ();
	}
	
	void Update () {
		ElapsedTime += Time.deltaTime;
		// MoveTowards(0, 1, d) yields d capped at 1: with FinishTime 1 and 0.5 s elapsed, the fill
		// is 0.5.
		t = Mathf.MoveTowards(0, 1, ElapsedTime/FinishTime);

		img.fillAmount = t;
		// The exact comparison works because MoveTowards returns exactly 1 once the step reaches
		// the target.
		if (t == 1) {
			bt.interactable =true;
		} else {
			bt.interactable =false;
		}
	}
}
