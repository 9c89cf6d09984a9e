/*
 * Keeps one instance alive across scene loads and moves it onto the scene's camera each frame.
 */
using UnityEngine;

public class Forever : MonoBehaviour {
	public static Forever Instance;
	// Use this for initialization
	void Awake () {
	 	if(Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad (transform.gameObject);
		}
	}
	
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	// Build indexes 0 and 1 follow MainCamera; later scenes follow testCamera.
	if(Application.loadedLevel <= 1)
			transform.position = GameObject.FindWithTag("MainCamera").transform.position;
		else 
			transform.position = GameObject.FindWithTag("testCamera").transform.position;
	}
}
