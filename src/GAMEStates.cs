using UnityEngine;

public class GAMEStates : MonoBehaviour {
	public GameObject failed;
	public GameObject pause;
	public GameObject complete;
	public GameObject butttons;
	public GameObject loading ;
	public static bool ispauseActive = false;
	public static bool iscomplete = false;

	// Use this for initialization
	void Start ()
	{
		ispauseActive = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so the pause flag alone decides time scale and audio volume.
		if(ispauseActive)
		{
			Time.timeScale = 0;
			AudioListener.volume = 0;
		}
				else
		{
			AudioListener.volume = 1;
			Time.timeScale = 1;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape pauses while the buttons are visible; while paused it resumes and shows them
			// again.
			if(butttons.activeSelf)
				ispause(true);
			else if(pause.activeSelf)
				ispause(false);
		}
	}

	public void ispause(bool paused)
	{
		if(paused)
		{
			butttons.SetActive(false);
			pause.SetActive(true);
			ispauseActive = true;
		}
		else
		{
			butttons.SetActive(true);
				pause.SetActive(false);
				ispauseActive = false;
		}
	}
	
	public void isfailed()
	{
		butttons.SetActive(false);
		// Setting the flag freezes time on the next frame, which also stops the level clock.
		ispauseActive = true;
		failed.SetActive(true);
				
	}
	
	public void isfinish()
	{
		// Progress only rises: the saved index is kept if it is already higher, and level10 never
		// writes it. Level N sits at build index N+1 and its button at index N-1, so saving
		// loadedLevel-1 unlocks the next button.
		if(Application.loadedLevelName != "level10" && PlayerPrefs.GetInt("opl") < Application.loadedLevel-1)
			{
			PlayerPrefs.SetInt("opl", Application.loadedLevel-1);
			}
		butttons.SetActive(false);
		ispauseActive = true;
		complete.SetActive(true);
	}

	public void resetvalue()
	{
		ispauseActive = false;
	}
}
