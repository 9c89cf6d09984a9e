/*
 * Runs the level-select screen. Start unlocks the first levels from the saved progress value. Each
 * frame a ray from the main camera through the pointer finds the button under it: pressing tints
 * it gray, and releasing tints it white and then acts on its name. Buttons named "1" to "10" load
 * scenes "level1" to "level10", while "back" and the Escape key return to the main menu, and scene
 * loads also request an ad.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {
	public GameObject[] levels;
	public GameObject loading;
	Ray ray;	
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	loading.SetActive (false);
	// PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh install unlocks just
	// levels[0]; with a stored value of 2, levels[0] to levels[2] are unlocked.
	int opl =PlayerPrefs.GetInt("opl");
		for(int i=0;i<=opl;i++){
			levels[i].GetComponent<SpriteRenderer>().color=Color.white;
			// Physics.Raycast only hits enabled colliders, so a level left out of this loop cannot
			// be clicked if its collider starts disabled.
			levels[i].GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("mainmenu");
			AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
			AdController.loadAd();
		}
		ray =  Camera.main.ScreenPointToRay (Input.mousePosition);		
		if (Physics.Raycast(ray, out hit)) {
			// Release is handled before press within a frame, and the button reverts to white
			// before any scene load is started.
			if(Input.GetMouseButtonUp(0)){
				ButtonSelector(hit.collider.name,false);
				if(hit.collider.name=="1"){
					loading.SetActive (true);
					Application.LoadLevel("level1");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="2"){
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
					loading.SetActive (true);
					Application.LoadLevel("level2");		
				}
				
				if(hit.collider.name=="3"){
					loading.SetActive (true);
					Application.LoadLevel("level3");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="4"){	
					loading.SetActive (true);
					Application.LoadLevel("level4");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="5"){	
					loading.SetActive (true);
					Application.LoadLevel("level5");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="6"){	
					loading.SetActive (true);
					Application.LoadLevel("level6");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="7"){	
					loading.SetActive (true);
					Application.LoadLevel("level7");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="8"){	
					loading.SetActive (true);
					Application.LoadLevel("level8");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="9"){	
					loading.SetActive (true);
					Application.LoadLevel("level9");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				if(hit.collider.name=="10"){	
					loading.SetActive (true);
					Application.LoadLevel("level10");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
				if(hit.collider.name=="back"){
					loading.SetActive (true);
					Application.LoadLevel("mainmenu");
					AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
					AdController.loadAd();
				}
				
			}
			if(Input.GetMouseButtonDown(0)){
				ButtonSelector(hit.collider.name,true);
			}
		}
	}
	/// <summary>
	/// Finds the sprite by the collider's name through GameObject.Find rather than from the hit
	/// itself, so the name must match an active object carrying a SpriteRenderer.
	/// </summary>
	void ButtonSelector(string buttonName, bool pressed){
		SpriteRenderer sprite=GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(pressed){
			sprite.color=Color.gray;
		}
		else{
			sprite.color=Color.white;
		}
	}
}
