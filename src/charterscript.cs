/*
 * Moves a character forward on its own, with speed chosen by which animator controller is active:
 * 5 units per second under run, 2 otherwise. Two forward raycasts from 1 unit above the pivot
 * steer it. The 5-unit ray turns it on obstacles, and the 3-unit ray starts a jump on objects
 * tagged "jump" or turns it on the "m1" marker. Reaching an animator state tagged "walk" ends the
 * jump and restores the run or walk controller.
 */
using UnityEngine;

public class charterscript : MonoBehaviour {
	
	public RuntimeAnimatorController run;
	public RuntimeAnimatorController walk;
	public RuntimeAnimatorController jump;
	private Animator myanimatr;
	private CharacterController cc;
	private Transform my;
	private Vector3 up;
	private bool jummp=false;
	private bool isrun=false;
	private bool jummpcount=false;
	
	RaycastHit hit;
	RaycastHit hit1;
	
	// Use this for initialization
	void Start () {
	
		myanimatr = GetComponent<Animator>();
		cc = GetComponent<CharacterController>();	
		
		up = transform.TransformDirection(Vector3.up);
    	my = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		// isrun still holds last frame's value here, because it is refreshed below from the
		// controller that was active then.
		if(myanimatr.GetCurrentAnimatorStateInfo(0).IsTag("walk")) {
			
			if(isrun==false){
				print("back walk");
				myanimatr.runtimeAnimatorController=walk;
			}
			
			else {
				print("back run");
				myanimatr.runtimeAnimatorController=run;
			}
			jummp=false;
			jummpcount=false;
			
		} 
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		
		if(myanimatr.runtimeAnimatorController==run){
			print("runn");
			isrun=true;
			cc.Move(forward * 5.0f * Time.deltaTime);
			
		}
		
		else {
			isrun=false;
			print("walk");
			cc.Move(forward * 2.0f  * Time.deltaTime);
		}
		Debug.DrawRay(transform.position + transform.up * 1.0f, forward, Color.red);
		// Anything within 5 units ahead that isn't tagged "jump" or the "m1" marker turns the
		// character 90° left or right at random.
		if( Physics.Raycast( transform.position + transform.up * 1.0f, forward
		,out hit,5.0f)  )
		{
			if(hit.collider !=null && hit.collider.tag!="jump" && hit.collider.name!="m1"){
				// Range with int arguments excludes the maximum, so r is 0 or 1, an even chance of
				// +90° or −90° yaw.
				int r= Random.Range(0,2);
				if(r==0){ 
					my.eulerAngles =new Vector3(0,my.eulerAngles.y+90,0);
					
				}
				else {
					my.eulerAngles =new Vector3(0,my.eulerAngles.y-90,0);
				}
		}
		}
		
		Debug.DrawRay(transform.position + transform.up * 1.0f, forward, Color.red);
		if( Physics.Raycast( transform.position + transform.up * 1.0f, forward
		,out hit1,3.0f)  )
		{
			if(hit1.collider.tag=="jump" &&jummpcount==false){
				jummpcount=true;
				print("jump");
				jummp=true;
			}
			if(hit1.collider.name=="m1"){
				print("turn");
				my.eulerAngles =new Vector3(0,my.eulerAngles.y+90,0);
			}
		}
		
		if(jummp){	
			myanimatr.runtimeAnimatorController=jump;
			cc.Move(up *4.0f * Time.deltaTime);
			cc.Move(forward * 3.0f *  Time.deltaTime);
			
		}
	}
}
