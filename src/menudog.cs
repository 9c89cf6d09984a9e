using UnityEngine;

/// <summary>
/// Has no logic, so attaching it changes nothing at runtime.
/// </summary>
public class menudog : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
