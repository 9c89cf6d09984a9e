/*
 * Handles taps on in-game UI buttons: each frame it casts a ray from the UI camera through the
 * pointer and, on the frame the primary button goes down, acts on the name of the collider hit.
 * Pause and resume go through a GAMEStates component on the same object. Scene buttons show the
 * loading object, request an ad and load a scene, and two other buttons open store pages.
 */
using UnityEngine;

public class ButtonsRaycasting : MonoBehaviour {
	
	Ray ray;	
	RaycastHit hit;
	public Camera uicam;
	public GameObject loading;
	public GameObject joystick;
	// Use this for initialization
	void Start () {
		// Starts with the loading object hidden and the joystick shown; the scene-changing buttons
		// turn loading back on just before their scene load.
		loading.SetActive (false);
		joystick.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		ray = uicam.ScreenPointToRay (Input.mousePosition);		
		if (Physics.Raycast(ray, out hit)) {
			// Unlike the menu scripts, buttons here fire on the press frame, not on release.
			if(Input.GetMouseButtonDown(0)){
				
				if(hit.collider.name=="resume"){
					
					joystick.SetActive (true);
					GetComponent<GAMEStates>().ispause (false);
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="reply"){	
					loading.SetActive (true);
					GetComponent<GAMEStates>().resetvalue ();
					Application.LoadLevel(Application.loadedLevelName);
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="play"){
					loading.SetActive (true);
					Application.LoadLevel("LevelSelect");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="menu"){
					
					loading.SetActive (true);
					GetComponent<GAMEStates>().resetvalue ();
					Application.LoadLevel("mainmenu");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="more"){
					
					print ("more");
					Application.OpenURL("market://search?q=pub:Example+Studio");		
				}
				
				if(hit.collider.name=="rate"){

					Application.OpenURL("market://details?id=com.example.dogchase");	
					print ("rate");
				}
				if(hit.collider.name=="pause"){
					joystick.SetActive (false);
					GetComponent<GAMEStates>().ispause (true);
				}
				
				
				
				if(hit.collider.name=="next"){	
					loading.SetActive (true);
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
					GetComponent<GAMEStates>().resetvalue ();
					// Loads the next scene in build order, e.g. from build index 3 to 4.
					Application.LoadLevel(Application.loadedLevel+1);
				}
				
				
				if(hit.collider.name=="rate-us"){

					Application.OpenURL("market://details?id=com.example.dogchase");	
				}

				
				
			}
		}
	}
	
	
}
