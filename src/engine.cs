using UnityEngine;

public class Engine : MonoBehaviour {
	public Rigidbody rb;
	float steeredY;

	// Use this for initialization
	void Start() {
		rb = GetComponent<Rigidbody>();
	}

	void FixedUpdate() {
		// steeredY is the rotation's raw y component nudged by up to 0.03 per physics step.
		steeredY = transform.rotation.y + Input.GetAxis("Horizontal") * 0.03f;
		rb.AddForce( transform.forward * Input.GetAxis("Vertical")*50);
		if (Input.GetAxis("Horizontal") != 0) {
			// Steering alone still pushes forward by 20, so the boat moves while turning.
			rb.AddForce( transform.forward * 20);
			transform.rotation = new Quaternion (transform.rotation.x, steeredY,transform.rotation.z, transform.rotation.w);
		}
	}
}
