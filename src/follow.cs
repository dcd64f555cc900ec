/*
 * Moves its object after a target, copying the target's position on the chosen axes plus an
 * offset, then clamping it and either snapping or easing there. The update runs in whichever of
 * Update, FixedUpdate or LateUpdate updateMode names, and only after wait seconds have passed
 * since Start. With no target, it takes easy.me.iam as soon as that is set, so resest_pos and
 * go_pos drop the target only until the next update.
 */
using UnityEngine;
using System.Collections;


public class follow : MonoBehaviour {
	
	//--------------------------------------------------------------------------------------------
	// ENUM
	//--------------------------------------------------------------------------------------------

	public enum UpdateMode
	{
		Update = 0,
		FixedUpdate = 1,
		LateUpdate = 2
	}
	
	//--------------------------------------------------------------------------------------------
	// PUBLIC MEMBERS
	//--------------------------------------------------------------------------------------------
	
	public GameObject target;
	public bool rotat;
	public Vector3 offset;
	public Vector3 offset_rotation;
	public UpdateMode updateMode = UpdateMode.LateUpdate;
	public bool x=true;
	public bool y=true;
	public bool z=true;
	public Vector3 min;
	public Vector3 max;
	public float speed;
	public Vector3 move_offset;
	public AnimationCurve Curve;
	public bool use_curve;
    /// <summary>
    /// Seconds fed to Curve; the value only grows while use_curve is set.
    /// </summary>
    float oncurve = 0f;
    public float wait;
	public bool ready;
	public bool lookat;
	public GameObject active_when_igot_target;
	public Vector3 start_pos;
	public Vector3 start_rot;
	public int see_me;
	public Transform[] all_see;
	IEnumerator Start()
	{
		start_pos = transform.position;
		start_rot = transform.eulerAngles;
		yield return new WaitForSeconds (wait);
		ready = true;
		
	}
	public void resest_pos ()
	{
		target = null;
		transform.position = start_pos;
		transform.eulerAngles = start_rot;
	}
	public void go_pos ()
	{
		target = null;
		// Cycles through all_see: with three entries, see_me 2 becomes 0.
		see_me = (see_me+1) % all_see.Length;
		transform.position = all_see [see_me].transform.position;
		transform.rotation = all_see [see_me].transform.rotation;
	}
	protected virtual void Update()
	{
		if (updateMode == UpdateMode.Update)
		{
			UpdateTransform();
		}
	}
	
	protected virtual void FixedUpdate()
	{
		if (updateMode == UpdateMode.FixedUpdate)
		{
			UpdateTransform();
		}
	}
	
	protected virtual void LateUpdate()
	{
		if (updateMode == UpdateMode.LateUpdate)
		{
			UpdateTransform();
		}
	}
	
	private void UpdateTransform()
	{
		if (!ready)
			return;
		if (use_curve) {
			// The curve overrides speed each update, evaluated at the time spent so far.
			speed = Curve.Evaluate(oncurve);
			oncurve += Time.deltaTime;
		}
		if (target != null)
		{	
			// offset slides toward move_offset at one unit per second.
			offset=	Vector3.MoveTowards(offset,move_offset, Time.deltaTime);
			//======================================================
			// ANGLE & POSITION
			//======================================================
			Vector3 wantedPosition = transform.position;
			
			// Axes that are switched off keep this object's own coordinate.
			if (x)
				wantedPosition.x = target.transform.position.x;
			if (y)
				wantedPosition.y = target.transform.position.y;
			if (z)
				wantedPosition.z = target.transform.position.z;

			Vector3 newpos = wantedPosition + offset;
				// Clamping is skipped while min is the zero vector; x is clamped only against
				// nonzero bounds, while y and z are always clamped. With min (0,1,-5) and max
				// (10,8,5), a position (12,0,7) becomes (10,1,5).
				if (min!=Vector3.zero)
				{
				if (max.x != 0 && newpos.x > max.x)
					newpos.x = max.x;
				if (min.x != 0 && newpos.x < min.x)
					newpos.x = min.x;
				if (newpos.y > max.y)
					newpos.y = max.y;
				if (newpos.y < min.y)
						newpos.y = min.y;

			
				if (newpos.z > max.z)
						newpos.z = max.z;
				if (newpos.z < min.z)
						newpos.z = min.z;
		
					}
			// A speed of 0 snaps to the position; otherwise Lerp covers deltaTime*speed of the gap
			// each update.
			if (speed == 0) {
					transform.position = newpos;
						} else {

				transform.position =  Vector3.Lerp(transform.position,newpos, Time.deltaTime * speed);

						}
		// rotat copies the target's rotation; lookat is applied afterwards and turns the object to
		// face the target's position instead.
		if (rotat) {
				transform.rotation =target.transform.rotation;
		} 
		if (lookat){
			transform.LookAt(target.transform.position);
						}



		}

        else if (easy.me.iam != null)
        {
				target = easy.me.iam;
			}
	}
}
