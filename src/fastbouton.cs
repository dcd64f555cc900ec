/*
 * UI button that, when pressed while interactable, drives the player's Animator through
 * easy.me.scriptplayer, sets the global damage factor, and can raise the static OnResest event
 * with sevent. Each press starts a cooldown: Update fills img and img2 from 0 to 1 over FinishTime
 * seconds, then re-enables the button once the player has at least cost energy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class fastbouton : MonoBehaviour,IPointerUpHandler,IPointerDownHandler
{
    public delegate void Resest(int num);

    public static event Resest OnResest;

    public Image img;
    public Image img2;
    public Button bt;

    public string str;
    public string trigger;

    public bool trig;

    public bool bol;

	public int cost;

    public float t;
    float ElapsedTime;

    public int action = -1;
    public int sevent = -1;
    public float factor_degat_multiple = 1f;
    public float FinishTime = 1f;
    void Start()
    {
        img = gameObject.GetComponent<Image>();
        bt = gameObject.GetComponent<Button>();
        t = .777f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
		if (!bt.interactable)
		return;
		if (str != string.Empty) 
		{
		
			easy.me.scriptplayer.meca.Play ("Base Layer." + str);
			
		}
		if (action != -1)
			easy.me.scriptplayer.meca.SetFloat("random",action);
        if (trig)
            {
                easy.me.scriptplayer.meca.SetTrigger(trigger);
                      print("Bol");
            }
		GameManager.me.factor_degat_multiple = factor_degat_multiple;
			if (bol)
            {
                // The bool is named after this button's GameObject and after() clears it; each
                // such press spends 5 energy, kept within 0 to 100.
                easy.me.scriptplayer.meca.SetBool(name, true);
                      print("ATK");

				easy.me.scriptplayer.Energie = Mathf.Clamp (easy.me.scriptplayer.Energie - 5, 0, 100);
            }
		if (sevent!=-1)
		OnResest(sevent);
        ElapsedTime = 0f;
        bt.interactable = false;
       
    }
    public void after()
    {
        easy.me.scriptplayer.meca.SetBool(name, false);
    }

    void Update()
    {
        ElapsedTime += Time.deltaTime;
        // MoveTowards from 0 toward 1 by ElapsedTime/FinishTime equals that ratio capped at 1;
        // e.g. 0.5 seconds into a 1 second cooldown fills half.
        t = Mathf.MoveTowards(0.0f, 1.0f, (ElapsedTime / FinishTime));
        img.fillAmount = t;
		if (img2!=null)
		img2.fillAmount = t;
        if (t==1)
        {
        if (easy.me.scriptplayer != null)
        {
		if (cost <= easy.me.scriptplayer.Energie)
		{	
        	bt.interactable = true;
				
				}
		}
		else
        bt.interactable = true;  
        
        	}
    }

}
