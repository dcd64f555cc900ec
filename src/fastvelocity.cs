/*
 * Moves and spins its object each physics step by value_transform and value_rotation per second,
 * and keeps any Rigidbody at the fixed velocity. With grow set, Start runs a timed script that
 * steps value_transform.y down from -4.5 to -8.5, pausing the follow component mono at each step.
 * Meanwhile FixedUpdate keeps mono.min.x at this object's x.
 */
using UnityEngine;
using System.Collections;

public class fastvelocity : MonoBehaviour
{
	public Space space = Space.Self;
	public Vector3 velocity;
    private Rigidbody rig;
    public Vector3 value_transform;
	public Vector3 value_rotation;
	public bool ignoreTimescale;
	private float m_LastRealTime;
	public bool grow;
	public follow mono;
	// Use this for initialization
	IEnumerator Start ()
	{
		m_LastRealTime = Time.realtimeSinceStartup;
        rig = GetComponent<Rigidbody>();
		if (grow) { 
		value_transform.y = 0;
		// The object first rests with y speed 0 for 12 seconds before the descent steps begin.
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(10);
		mono.enabled = false;
		value_transform.y = -4.5f;
		yield return new WaitForSeconds(5);
		
		mono.enabled = true;
		yield return new WaitForSeconds(10);
		mono.enabled = false;
		value_transform.y = -5.5f;
		yield return new WaitForSeconds(3);
		
		mono.enabled = true;
		yield return new WaitForSeconds(10);
		mono.enabled = false;
		value_transform.y = -6.5f;
		yield return new WaitForSeconds(3);
		
		mono.enabled = true;
		yield return new WaitForSeconds(10);
		mono.enabled = false;
		value_transform.y = -7.5f;
		yield return new WaitForSeconds(3);
		
		mono.enabled = true;
		yield return new WaitForSeconds(20);
		mono.enabled = false;
		value_transform.y = -8.5f;
		yield return new WaitForSeconds(20);
		}
		yield return new WaitForSeconds (2.0f);

	}

	void FixedUpdate ()
	{
		float factorTime = Time.deltaTime;
		if (ignoreTimescale) {
			// With ignoreTimescale, the step uses the real seconds since the previous fixed step
			// instead of Time.deltaTime.
			factorTime = Time.realtimeSinceStartup - m_LastRealTime;
			m_LastRealTime = Time.realtimeSinceStartup;
		}
		transform.Translate (value_transform * factorTime, space);
		
		transform.Rotate (value_rotation * factorTime, space);
		 if (rig != null)
            rig.velocity = velocity;

		if (grow) { 
		// This drags mono's lower x clamp along with this object; follow applies that clamp only
		// while min is not the zero vector and min.x is not 0.
		mono.min.x = transform.position.x;
		}
	}


	
	public void OnColliderEnter(Collision other) {

	}
}
