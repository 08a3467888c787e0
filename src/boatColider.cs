/*
 * Responds when an object tagged "boat" enters this trigger, branching on the level number stored
 * in PlayerPrefs. Levels 5 and 6 move the ship to the reset point and switch to a bike or delayed
 * car stage. Other levels show completion, may unlock the next level, and freeze time.
 */
using UnityEngine;
using System.Collections;

public class boatColider : MonoBehaviour {
	private int level = 1;
	private int unlockLevel;
	public GameObject canvas;
	public GameObject resetShip;
	public GameObject ship;
	public GameObject carCamera;
	public GameObject bikeCamera;
	public GameObject levelControl;
	public GameObject car;
	public GameObject car3;

	// Use this for initialization
	void Awake () {
		// An unset key returns 0, which falls to the level-complete branch.
		level = PlayerPrefs.GetInt("LevelNo");
		bikeCamera.SetActive (false);
	}

	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "boat") {
			if (level == 5) {
				ship.GetComponent<Engine> ().enabled = false;
				ship.transform.position = resetShip.transform.position;
				ship.transform.rotation = resetShip.transform.rotation;
				ship.transform.FindChild ("Plane").gameObject.SetActive (true);
				bikeCamera.SetActive (true);
				canvas.transform.FindChild ("boatControl").gameObject.SetActive (false);
				canvas.transform.FindChild ("bikeControl").gameObject.SetActive (true);
				car3.transform.FindChild ("Componets").gameObject.SetActive (true);
				levelControl.transform.GetChild (detectCollision.level - 1).transform.GetChild (0).gameObject.SetActive (true);
			} else if (level == 6) {
				ship.GetComponent<Engine> ().enabled = false;
				ship.transform.position = resetShip.transform.position;
				ship.transform.rotation = resetShip.transform.rotation;
				ship.transform.FindChild ("Plane").gameObject.SetActive (true);
				StartCoroutine ("Method");
			} else {
				canvas.transform.FindChild ("levelComplete").gameObject.SetActive (true);
				other.gameObject.GetComponentInParent<Engine> ().enabled = false;
				unlockLevel = PlayerPrefs.GetInt ("UnlockLevels");
				// Only finishing the highest unlocked level raises the count, and level 10 is
				// excluded; for example, level 3 with UnlockLevels 3 stores 4.
				if (level == unlockLevel && level != 10) {
					PlayerPrefs.SetInt ("UnlockLevels", unlockLevel + 1);
				}
				// A timeScale of 0 freezes scaled game time.
				Time.timeScale = 0;
			}
		}
	}

	IEnumerator Method() {
		yield return new WaitForSeconds (3);
		car.SetActive (true);
		car.GetComponent<VehicleControl>().activeControl = true;
		// The child index is zero-based, so level 6 selects the sixth child.
		levelControl.transform.GetChild (level-1).transform.GetChild (0).gameObject.SetActive (true);
	}
}
