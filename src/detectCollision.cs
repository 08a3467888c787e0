using UnityEngine;

public class detectCollision : MonoBehaviour {
	public static int level;
	public GameObject canvas;

	void Awake () {
		level = PlayerPrefs.GetInt ("LevelNo");
	}

	// The car's side of boatColider: reaching the level's goal completes the level. Unity sends
	// trigger messages to switched-off scripts too, so enabled is checked.
	void OnTriggerEnter (Collider other) {
		if (enabled && other.gameObject.tag == "Finish") {
			canvas.transform.FindChild ("levelComplete").gameObject.SetActive (true);
			GetComponent<VehicleControl> ().activeControl = false;
			int unlockLevel = PlayerPrefs.GetInt ("UnlockLevels");
			if (level == unlockLevel && level != 10) {
				PlayerPrefs.SetInt ("UnlockLevels", unlockLevel + 1);
			}
			Time.timeScale = 0;
		}
	}
}
