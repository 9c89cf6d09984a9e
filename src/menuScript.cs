/*
 * Turns a menu-scene character at marker objects without moving it itself. Each frame a 3-unit ray
 * from 1 unit above the pivot checks what lies ahead, and markers m1, m3 and m4 add 90° of yaw
 * while m2 subtracts 90°.
 */
using UnityEngine;

public class menuScript : MonoBehaviour {
	 
	private Animator myanimatr;
	private CharacterController cc;
	private Transform my;
	private Vector3 up;
	private bool jummp=false;
	private bool isrun=false;
	private bool jummpcount=false;
	private bool t1=false;
	private bool t2=false;
	private bool t3=false;
	private bool t4=false;
	private bool t5=false;
	private bool t6=false;
	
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
		
		
		 
		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		
	
		
		
		Debug.DrawRay(transform.position + transform.up * 1.0f, forward, Color.red);
		if( Physics.Raycast( transform.position + transform.up * 1.0f, forward
		,out hit,5.0f)  )
		{
	
		}
		
		Debug.DrawRay(transform.position + transform.up * 1.0f, forward, Color.red);
		if( Physics.Raycast( transform.position + transform.up * 1.0f, forward
		,out hit1,3.0f)  )
		{

			// Each flag latches after its first turn, so every marker turns the character at most
			// once for the life of this component, even if the ray keeps hitting it on later
			// frames.
			if(hit1.collider.name=="m1" && t1==false){
				t1=true;
				print("turn");
				my.eulerAngles =new Vector3(0,my.eulerAngles.y+90,0);
			}
			
			if(hit1.collider.name=="m2" && t2==false){
				t2=true;
				my.eulerAngles =new Vector3(0,my.eulerAngles.y-90,0);
			}
			
			
			if(hit1.collider.name=="m3" && t3==false){
				t3=true;
				print("turn");
				my.eulerAngles =new Vector3(0,my.eulerAngles.y+90,0);
			}
			
			if(hit1.collider.name=="m4" && t4==false){
				t4=true;	
				print("turn");
				my.eulerAngles =new Vector3(0,my.eulerAngles.y+90,0);
				
			}
		}
		
	}
}
