using UnityEngine;
using Holoville.HOTween;

public class voi_sen : MonoBehaviour {
	public CanErase vetban;
	public Transform originPos;
	
	bool isHold;
	protected Vector3 origin;
	
	public bool enableReset = true;
	public EaseType type = EaseType.EaseInOutBack;
	
	public void Prepare() 
	{       
	}
	
	public void StartHold() 
	{      
		// A fixed 0.5 left offset, unlike the hands, which measure theirs at grab time.
		vetban.setAdjust (Vector3.left*0.5f);
		vetban.setCanFill (true);
	}
	
	
	public void Holding() 
	{      
	}
	
	public void FinishHold() 
	{
		// Filling runs only while held, and stops before the return tween.
		vetban.setCanFill (false);
	}
	// Use this for initialization
	void Start () {
		Prepare ();
		// Returns to originPos if set, otherwise to where the object started.
		if(originPos == null) {
			origin = transform.position;
		} else {
			origin = originPos.position;
		}
	}
	
	// Do on mouse down
	void OnMouseDown(){
		isHold = true;
		
		// Implement script on game
		StartHold();
		HintController.current.hide ();
	}
	
	// Do on mouse up
	void OnMouseUp(){
		isHold = false;
		
		// Implement script on game
		FinishHold();
		
		if(enableReset) reset();
	}
	// Update is called once per frame
	void Update () {
		if (isHold) {
			// Once x reaches 6 the object stops following and stays put until released.
			if(transform.position.x < 6){
				// The element move
				Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Keeps the current z so dragging never changes depth.
				temPos.z = transform.position.z;
				transform.position = temPos;
				
				// Implement script on game
				Holding();
			}
		}
	}
	
	public void reset() {
		TweenParms par = new TweenParms ()
			.Prop ("position", origin)
				.Ease (type);	
		HOTween.To (transform, 1f, par);
	}
}
