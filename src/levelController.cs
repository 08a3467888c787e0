/*
 * Sets up one scene to match the level number stored in PlayerPrefs under "LevelNo". Awake chooses
 * which vehicles in Cars are active, which one the player controls, what the camera follows and
 * which vehicles ride on the ship. It also switches on the matching child of levelControlr. Start
 * then moves some vehicles onto tempPos markers for levels 2 and 3. Cars and tempPos are read by
 * fixed index, so the inspector order decides which object each level uses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelController : MonoBehaviour {
	public GameObject levelControlr;
	public GameObject camera,ship,boatCamera;
	public GameObject rings,canvas;
	public GameObject[] Cars;
	public GameObject[] tempPos;
	/// <summary>
	/// This default is overwritten in Awake. GetInt returns 0 when the key is missing, and 0 or any
	/// value above 8 matches no branch, so nothing is switched on.
	/// </summary>
	public int level = 1;
	void Awake () {
		level = PlayerPrefs.GetInt("LevelNo");
		// Levels 1 and 2 use level-1 as the index, so level 2 drives Cars[1], points VehicleCamera
		// at it and enables levelControlr child 1.
		if (level == 1) {
			//LEVEL 1
			Cars[level-1].gameObject.SetActive(true);
			Cars[level - 1].GetComponent<VehicleControl>().activeControl = true;
			camera.gameObject.GetComponent<VehicleCamera>().target = Cars[level - 1].gameObject.transform;
			// Every branch enables levelControlr child level-1, so level 8 needs at least eight
			// children in that order.
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);
		}else if (level == 2) {
			//LEVEL 2
			Cars[0].gameObject.GetComponent<detectCollision>().enabled = false;
			// For level 2, Cars[0] loses its detectCollision component here, and Start later
			// activates it at tempPos[0] as a second vehicle.
			Cars[level-1].gameObject.SetActive(true);
			Cars[level - 1].GetComponent<VehicleControl>().activeControl = true;
			camera.gameObject.GetComponent<VehicleCamera>().target = Cars[level - 1].gameObject.transform;
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);
		}else if (level == 3) {
			//LEVEL 3
			Cars[0].gameObject.SetActive(true);
			Cars[1].gameObject.SetActive(true);
			// Level 3 places Cars[0] here, while Cars[1] is placed in Start.
			Cars[0].transform.position = tempPos[0].transform.position;
			Cars[0].transform.rotation = tempPos[0].transform.rotation;
			Cars[0].GetComponent<VehicleControl>().activeControl = true;
			camera.gameObject.GetComponent<VehicleCamera>().target = Cars[0].gameObject.transform;
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);			
		} else if (level == 4) {
			//LEVEL 4
			Cars[2].gameObject.SetActive (true);
			levelControlr.transform.GetChild (level - 1).gameObject.SetActive (true);
		} else if (level == 5) {
			//LEVEL 5
            boatCamera.SetActive(true);
            // Parenting to the ship before moving the cars makes them follow the ship afterwards.
            // In level 5 neither car has activeControl set.
            Cars[2].transform.SetParent(ship.transform);
			Cars[3].transform.SetParent(ship.transform);
			// FindChild searches only direct children by name.
			Cars[3].transform.FindChild("Componets").gameObject.SetActive(false);
            Cars[2].transform.position = tempPos[2].transform.position;
			Cars[2].transform.rotation = tempPos[2].transform.rotation;
			Cars[3].transform.position = tempPos[3].transform.position;
			Cars[3].transform.rotation = tempPos[3].transform.rotation;
			Cars[2].SetActive(true);
			Cars[3].SetActive(true);
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);
		} else if (level == 6) {
            boatCamera.SetActive(true);
            canvas.transform.FindChild("boatControl").gameObject.SetActive(true);
			rings.SetActive(true);
			// Level 6 gives the ship its Engine and the boatControl UI. Cars[0] is moved to
			// tempPos[5] but not activated here.
			ship.GetComponent<Engine>().enabled = true;
			ship.transform.FindChild("Plane").gameObject.SetActive(false);
			Cars[0].transform.position = tempPos[5].transform.position;
			Cars[0].transform.rotation = tempPos[5].transform.rotation;
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);
		} else if (level == 7) {
			camera.SetActive(true);
			Cars[1].SetActive(true);
			Cars[1].GetComponent<VehicleControl>().activeControl = true;
			camera.GetComponent<VehicleCamera> ().target = Cars[1].transform;
			// In level 7, Cars[1] is driven and Cars[3] rides on the ship with control switched
			// off.
			Cars[3].GetComponent<VehicleControl>().activeControl = false;
			canvas.transform.FindChild("Control").gameObject.SetActive(true);
			Cars[0].SetActive(true);
			Cars[3].SetActive(true);
			Cars[0].transform.SetParent(ship.transform);
			Cars[3].transform.SetParent(ship.transform);
			Cars[0].transform.position = tempPos[0].transform.position;
			Cars[0].transform.rotation = tempPos[0].transform.rotation;
			Cars[3].transform.position = tempPos[1].transform.position;
			Cars[3].transform.rotation = tempPos[1].transform.rotation;
			levelControlr.transform.GetChild(level - 1).gameObject.SetActive(true);
			Cars[0].transform.FindChild("Componets").gameObject.SetActive(false);
			Cars[3].transform.FindChild("Componets").gameObject.SetActive(false);
		} else if (level == 8) {
			//WAR
			camera.SetActive(true);
            Cars[0].transform.position = tempPos[0].transform.position;
            Cars[0].transform.rotation = tempPos[0].transform.rotation;
            Cars[0].transform.SetParent(ship.transform);
            Cars[0].SetActive(true);
			Cars[1].transform.position = tempPos[2].transform.position;
			Cars[1].transform.rotation = tempPos[2].transform.rotation;
			Cars[1].transform.SetParent(ship.transform);
			Cars[1].SetActive(true);
			camera.GetComponent<VehicleCamera>().target = Cars[1].transform;
			Cars[1].GetComponent<VehicleControl>().activeControl = true;
			Cars[3].transform.position = tempPos[1].transform.position;
			Cars[3].transform.rotation = tempPos[1].transform.rotation;
			Cars[3].transform.SetParent(ship.transform);
			Cars[3].SetActive(true);
			Cars[3].GetComponent<VehicleControl>().activeControl = false;
			canvas.transform.FindChild("Control").gameObject.SetActive(true);
			levelControlr.transform.GetChild(level-1).gameObject.SetActive(true);
			// Level 8 turns "Componets" on for all three vehicles it uses, whereas levels 5 and 7
			// turn it off.
			Cars[0].transform.FindChild("Componets").gameObject.SetActive(true);
			Cars[1].transform.FindChild("Componets").gameObject.SetActive(true);
			Cars[3].transform.FindChild("Componets").gameObject.SetActive(true);
		}	
	}
	void Start () {
		// Start runs after every Awake in the scene, so the level value is already loaded when
		// these placements happen.
		if (level == 2) {
			Cars[0].SetActive(true);
			Cars[0].transform.position = tempPos[0].transform.position;
			Cars[0].transform.rotation = tempPos[0].transform.rotation;
		}else if (level == 3) {
			Cars[1].transform.position = tempPos[1].transform.position;
			Cars[1].transform.rotation = tempPos[1].transform.rotation;
		}
	}

	// Update is called once per frame
	void Update () {
	}


}
