using UnityEngine;

public class changecontor : MonoBehaviour {
	public RuntimeAnimatorController walk;
	public RuntimeAnimatorController run;
	public RuntimeAnimatorController jump;
	Animator myanimatr;
// Use this for initialization
void Start () {
		// Caches the Animator; the three controllers are not assigned anywhere here.
		myanimatr = GetComponent<Animator>();
}
	
	// Update is called once per frame
	void Update () {
	
	}
}
