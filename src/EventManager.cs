using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Named events set in the inspector. Use.after_hit calls TriggerEvent with a Use.Sevent name
/// (hit, atk, def, super, action, ready, heal, dead): every entry of that name, on every
/// EventManager in the scene, is invoked.
/// </summary>
public class EventManager : MonoBehaviour
{
	[System.Serializable]
	public class Ev
	{
		public string name;
		public UnityEvent action;
	}

	public List<Ev> events = new List<Ev>();

	public static void TriggerEvent(string eventName)
	{
		foreach (EventManager man in FindObjectsOfType<EventManager>())
		{
			foreach (Ev e in man.events)
			{
				if (e.name == eventName && e.action != null)
				{
					e.action.Invoke();
				}
			}
		}
	}
}
