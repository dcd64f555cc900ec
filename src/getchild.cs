/*
 * Runs once, even in the editor. It casts a ray straight up from one unit below the object,
 * parents the object to the first collider hit, then removes this component.
 */
using UnityEngine;
 
 
[ExecuteInEditMode]
 public class getchild : MonoBehaviour {
     public bool read;

	void Start () {
		  RaycastHit Hit;
             Vector3 origin = transform.position;
             origin.y -= 1;
             Vector3 direction = new Vector3(0, 1, 0);
 
             // Test de colllision
             if (Physics.Raycast(origin, direction, out Hit))
             {
                 transform.parent = Hit.transform;
                 
             }
             DestroyImmediate(this);		
	}
	
	void Update () {

	}
}
