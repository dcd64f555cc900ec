/*
 * Counts time up from a start value in minutes and shows it in the Text on the same object. The
 * format is minutes:seconds:hundredths, or seconds:hundredths when draw_minute is set. Init sets
 * the total and the minute count and starts the count. Update adds Time.deltaTime as hundredths
 * and carries them into seconds and minutes. PauseTimer and StoreScore add the total to
 * easy.me.score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
	public float m_startingMinutes;
	public bool m_startTimer;
	public Text m_timerLabel;

	public float m_miliseconds;
	public float m_seconds;
	public float m_mins;

	public float m_totalmiliseconds;

	public static CountdownTimer me {get;private set;}

	public bool draw_minute;

	private List<int> m_scores = new List<int>();

	public int value;
	void Awake(){
		me = this;
		m_timerLabel=gameObject.GetComponent<Text> ();
	}

	// Use this for initialization
	void Start ()
	{
		Init (m_startingMinutes);
	}
	
	// Update is called once per frame
	void Update ()
	{


		if(m_startTimer && m_totalmiliseconds>=0)
		{
			// The carry is checked before this frame's time is added. 100 hundredths make one
			// second, and after 59 seconds the minute count goes up.
			if(m_miliseconds>=100)
			{
				if(m_seconds>=59)
				{
					m_mins+=1;
					m_seconds = 0;
				}
				else
				{
					m_seconds+=1;
				}
				m_miliseconds = 0;
			}
			m_miliseconds +=Time.deltaTime*100;
			m_totalmiliseconds +=Time.deltaTime*100;

		}else{if(m_totalmiliseconds <= 0){m_miliseconds=0;m_seconds=0;m_mins=0;}}
		// Hundredths under 10 get a leading zero, so 5 shows as "1:3:05".
		if((int)m_miliseconds>9){
			if (!draw_minute) {
				m_timerLabel.text = string.Format ("{0}:{1}:{2}", m_mins, m_seconds, (int)m_miliseconds);
			} else {
				m_timerLabel.text = string.Format ("{0}:{1}", m_seconds, (int)m_miliseconds);
			}
		}
		else{
			if (!draw_minute) {
				m_timerLabel.text = string.Format ("{0}:{1}:0{2}", m_mins, m_seconds, (int)m_miliseconds);
			} else {
				m_timerLabel.text = string.Format ("{0}:0{1}", m_seconds, (int)m_miliseconds);
			}


		}
	}

	public void Init(float p_startingTime)
	{
		// Example: 2 minutes give a total of 12000 hundredths, with m_mins starting at 2.
		m_totalmiliseconds = p_startingTime * 60 * 100;
		m_mins = p_startingTime;
		m_startTimer = true;

	}

	public void PauseTimer(bool p_pause)
	{
		// Passing true pauses the timer. Every call adds the total to the score, whatever the
		// flag.
		m_startTimer = !p_pause;
		easy.me.score += (int)m_totalmiliseconds;
	}

	public void StoreScore()
	{
		// Each stored total is kept in a private list and also added to the score.
		m_scores.Add((int)m_totalmiliseconds);
		easy.me.score += (int)m_totalmiliseconds;
	}
}
