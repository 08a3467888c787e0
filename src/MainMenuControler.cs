/*
 * Main menu button handlers each play a click sound, then show or hide the exit confirmation
 * panel, quit the application, or load the LevelSelection scene; Start keeps the device screen
 * from sleeping.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuControler : MonoBehaviour {

    public AudioClip audio;

    public GameObject Exit;

	void Awake () 
    {

    }

	void Start () 
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


	void Update () 
    {
        
	}

    public void OnExit()
    {
        OnButtonSound();
        Exit.SetActive(true);
    }

    public void OnYes()
    {
        OnButtonSound();
        Application.Quit();
    }

    public void OnNo()
    {
        OnButtonSound();
        Exit.SetActive(false);
    }

    public void OnPlay()
    {
        OnButtonSound();
        SceneManager.LoadScene("LevelSelection");
    }

    public void OnMoreApps()
    {
        OnButtonSound();
    }

    public void OnRateUs()
    {
        OnButtonSound();

    }


    public void OnButtonSound()
    {
        // Requires a camera tagged MainCamera with an AudioSource attached; PlayOneShot lets
        // overlapping clicks play without cutting each other off.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(audio);
    }
}
