/*
 * Walks a character forward and turns it at random, starting from a random facing and turning left
 * or right when something lies ahead.
 */
using UnityEngine;

public class charterscript1 : MonoBehaviour {
	CharacterController cc;
	Transform my;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
		cc = GetComponent<CharacterController>();
		my = this.transform;
		// With int arguments Range(0,4) gives 0 to 3, so one of four facings is picked, and 3
		// keeps the current heading.
		int R = Random.Range(0,4);
		if(R == 0)
		{
			my.eulerAngles = new Vector3(0, my.eulerAngles.y + 90, 0);
		}
		if(R == 1)
		{
			my.eulerAngles = new Vector3(0, my.eulerAngles.y - 90, 0);
		}
		if(R == 2)
		{
			my.eulerAngles = new Vector3(0, my.eulerAngles.y + 180, 0);
		}
		if(R == 3)
		{
			my.eulerAngles = new Vector3(0, my.eulerAngles.y, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		cc.Move(fwd * 2 * Time.deltaTime);
		Debug.DrawRay(transform.position + (transform.up * 0.5f) , fwd, Color.red);
		// The ray starts half a unit up and reaches 10 units, so a turn happens as soon as a
		// collider is within that distance.
		if(Physics.Raycast(transform.position + (transform.up*0.5f), fwd ,out hit, 10))
		{
			if(hit.collider != null)
			{
				int R = Random.Range(0,2);
				if(R == 0)
				{
					my.eulerAngles = new Vector3(0, my.eulerAngles.y + 90, 0);
				}
				else
				{
					my.eulerAngles = new Vector3(0, my.eulerAngles.y - 90, 0);
				}
			}
		}
	}
}
