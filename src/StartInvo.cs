/*
 * Calls invo.me.TryOpen once, a tenth of a second after Start.
 */
using UnityEngine;

public class StartInvo : MonoBehaviour
{
	public StartInvo()
	{}



	// Use this for initialization
	void Start () {
		Invoke("after",.1f);	
	}
	
	public void after()
	{
		invo.me.TryOpen();
	}
	void Update ()
	{
	
	}
}
