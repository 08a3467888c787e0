using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public bool activeControl;

	// Only the car under the player's control answers input, driven as Engine drives the boat.
	void FixedUpdate () {
		if (activeControl) {
			GetComponent<Rigidbody> ().AddForce (transform.forward * Input.GetAxis ("Vertical") * 50);
			transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y + Input.GetAxis ("Horizontal") * 0.03f, transform.rotation.z, transform.rotation.w);
		}
	}
}
