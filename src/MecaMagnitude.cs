/*
 * Measures this object's speed from its frame-to-frame movement and feeds a smoothed value into a
 * child Animator's float parameter.
 */
using UnityEngine;
using UnityEngine.UI;

public class MecaMagnitude :MonoBehaviour {
    public Animator meca;
    public Vector3 last_pos, calcul_velocity;
    public float Magnitude;
    public string str = "magnitude";
    // Use this for initialization
    void Start () {
        last_pos = transform.position;
    }
    	
	void Update () {
        if (meca == null)
        {
            meca = gameObject.GetComponentInChildren<Animator>();
            return;
        }
        else if (Time.deltaTime > 0)
        {
            calcul_velocity = (transform.position - last_pos) / Time.deltaTime;
            Magnitude = calcul_velocity.magnitude;
            last_pos = transform.position;
            // Each frame closes 7.5 times deltaTime of the gap, about an eighth at 60 fps.
            meca.SetFloat(str, Mathf.Lerp(meca.GetFloat(str), Magnitude, Time.deltaTime * 7.5f));
        }
     
    }
}
