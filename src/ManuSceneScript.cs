/*
 * Drives the main menu: Escape quits the application, and a ray from the assigned camera through
 * the pointer tints a button gray on press and white on release. On release, "play" loads the
 * level-select scene and requests an ad, while "more" and "rate" open store pages.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	public Camera cam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit)) {
			if(Input.GetMouseButtonUp(0)){
				ButtonSelector(hit.collider.name,false);
				if(hit.collider.name=="play"){
					Application.LoadLevel("LevelSelect");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="more"){
					Application.OpenURL("market://search?q=pub:Example+Studio");		
				}
				
				if(hit.collider.name=="rate"){
					Application.OpenURL("market://details?id=com.example.dogchase");	
				}
				
			}
			if(Input.GetMouseButtonDown(0)){
				ButtonSelector(hit.collider.name,true);
			}
		}	
	}
	
	void ButtonSelector(string buttonName , bool pressed){
		SpriteRenderer sprite=GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		// Hit objects without a SpriteRenderer are left untinted.
		if(sprite!=null)
		if(pressed){
			sprite.color=Color.gray;
		}
		else{
			sprite.color=Color.white;
		}
	}
	
}
