using UnityEngine;
using Holoville.HOTween;
public class voisen : MonoBehaviour {
	public CanErase vetban,vetban1;
	public Transform originPos;
	public GameObject voi,nuoc;
	bool isHold;
	protected Vector3 origin;
	
	public bool enableReset = true;
	public EaseType type = EaseType.EaseInOutBack;
	
	public void Prepare() 
	{       
	}
	
	public void StartHold() 
	{ 
		// The water turns on at the first grab and is never switched off here.
		if(nuoc != null && !nuoc.activeSelf){
			nuoc.SetActive(true);
		}
		vetban.setCanClear (true);
		vetban.setAdjust (Vector3.left*0.5f);
		// vetban1 is optional; when assigned it is cleared alongside vetban.
		if (vetban1 != null) {
			vetban1.setCanClear (true);
		}
	}
	
	
	public void Holding() 
	{      
	}
	
	public void FinishHold() 
	{
		vetban.setCanClear (false);
		if (vetban1 != null) {
			vetban1.setCanClear (false);
		}
	}
	// Use this for initialization
	void Start () {
		Prepare ();
		if(originPos == null) {
			origin = transform.position;
		} else {
			origin = originPos.position;
		}
	}
	
	// Do on mouse down
	void OnMouseDown(){
		// voi is shown only while held and hidden again on release.
		isHold = true;
		
		// Implement script on game
		StartHold();
		HintController.current.hide ();
		voi.SetActive (true);
	}
	
	// Do on mouse up
	void OnMouseUp(){
		isHold = false;
		
		// Implement script on game
		FinishHold();
		voi.SetActive (false);
		if(enableReset) reset();
	}
	// Update is called once per frame
	void Update () {
		if (isHold) {
			// Once x reaches 6 the object stops following and stays put until released.
			if(transform.position.x < 6){
				// The element move
				Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				temPos.z = transform.position.z;
				// The object sits 0.5 right of the pointer, while setAdjust is given 0.5 left.
				transform.position = temPos+Vector3.right*0.5f;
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
