using UnityEngine;

public class GameTimer : MonoBehaviour {
public	float timever;
public	TextMesh timetext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timever -= Time.deltaTime;
			// Truncates to whole seconds, so 75.6 shows as 01:15.
			int min = ((int)timever  / 60);
		int sec = ((int)timever % 60);
		if(timever > 0 )
		timetext.text = string.Format("{0:00}:{1:00}",min,sec);
		else
		{
		// Calls isfailed every frame once time runs out, needing GAMEStates on this object.
		this.GetComponent<GAMEStates>().isfailed();
		}
		if(timever < 10)
		{
		timetext.color = Color.white;
		}
		
	}
}
