using UnityEngine;

public class VehicleCamera : MonoBehaviour {
	public Transform target;

	// Follows the target from behind and above, facing the way it faces.
	void LateUpdate () {
		if (target != null) {
			transform.position = target.position - target.forward * 6 + new Vector3 (0, 3, 0);
			transform.rotation = target.rotation;
		}
	}
}
