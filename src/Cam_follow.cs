	using UnityEngine;
	public class Cam_follow : MonoBehaviour {

		public Transform target;
		public float distance = 10.0f;
		public float height = 5.0f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;
		void LateUpdate () {

			// Nothing is followed until easy.me.iam exists; after that, target is kept.
			if(easy.me.iam == null)
				return;

			if (target == null)
				target = easy.me.iam.transform;

			// Calculate the current rotation angles 
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// Damping times smoothDeltaTime is the blend fraction per frame: 3 * 0.02 moves 6%
			// toward the wanted angle.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.smoothDeltaTime);
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.smoothDeltaTime);
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			// Set the height of the camera
			Vector3 pos = transform.position;
			pos.y =  currentHeight;
			transform.position = pos;
			// Always look at the target
			transform.LookAt (target);
		}

		/// <summary>
		/// Clears the rigidbody's motion on contact so collisions don't push or spin the camera;
		/// needs a Rigidbody on this object.
		/// </summary>
		void OnCollisionEnter(Collision other){
			Debug.Log ("cam hit");
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
			GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;

		}
	}
