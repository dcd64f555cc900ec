/*
 * Turns a pointer press into a call on Menu.me, picked by the by field. The modes send a message
 * named after doo with the object's name, pass that name as an int, start a coroutine named after
 * doo with that int, or set the money type and call Boost. ready is true while the pointer is
 * held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class bouton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler{


	public enum Do
	{

		Golevel,
		Facebook,
		Tweeter,
		Gauche,
		Droite,
		Buy,
		Pooandplay,
		GolevelNumber,
		Buy_all,
		Boost,
		GoToThisLevel,
		ThisGame,
		BuyInapp,

	}
	
	public enum Make
	{
		stringg,
		intt,
		routine,
		boost,
		
	}
	public Do doo;
	public Make by;

	public Menu.Boost_type Boost_type;
	public Menu.Money_type Money_type;
	public bool ready;
	public float next_time;
	public int type;
	public bool routine;

	public string info;

	public int cost;

	// Use this for initialization
	void Start () {



	}

	public void OnPointerUp(PointerEventData eventData)
	{

		Debug.Log("OnPointerUp");

		ready = false;
	
		if(Menu.me != null)
        {
        
        }


	}
	public void OnPointerDown(PointerEventData eventData)
	{

		Debug.Log("OnPointerDown");
		
		ready = true;
		
		if(Menu.me != null)
		{
			
			if(by == Make.stringg)
			    Menu.me.gameObject.SendMessage(doo.ToString(), gameObject.name, SendMessageOptions.DontRequireReceiver);
			
			if(by == Make.intt)
			    Menu.me.gameObject.SendMessage(doo.ToString(), int.Parse(gameObject.name), SendMessageOptions.DontRequireReceiver);
			
			if(by == Make.routine)
			    Menu.me.StartCoroutine(doo.ToString(), int.Parse(gameObject.name));
			
			if(by == Make.boost)
			{
				Menu.me.Mtype = Money_type;
				Menu.me.Boost(Boost_type);
			}
			
		}else
		{

		}



	}


	void Update () {




		if(next_time <= Time.time)
		{
			
			
			if(ready == true)
			{

				// While the button is held, next_time moves 0.1 s ahead each time it runs out.
				next_time = Time.time + 0.1f;
				
				if(type == 1)
				{
				}
			}
			
		}else
		{


			if(type == 2)
			{

			}


		}




	}

	

}
