using UnityEngine;
using Holoville.HOTween;

public class tayphai_voihs : MonoBehaviour {
	public Transform originPos;
	public GameObject funnuoc;
	
	bool isHold;
	protected Vector3 origin;
	public Transform tayphai,pos_taget;
	public ban_dia vetban;
	
	public bool enableReset = true;
	public EaseType type = EaseType.EaseInOutBack;
	
	public void Prepare() 
	{       
	}
	
	/// <summary>
	/// The offset to pos_taget is taken once per grab, so it holds steady while dragging.
	/// </summary>
	public void StartHold() 
	{      
		vetban.setAdjust (pos_taget.position - transform.position);
		vetban.setCanClear (true);
		funnuoc.SetActive (true);
	}
	
	
	public void Holding() 
	{      
	}
	
	public void FinishHold() 
	{
		// Clearing and the water stream stay on only between press and release.
		vetban.setCanClear (false);
		funnuoc.SetActive (false);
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
			
			// The element move
			Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Keeps the current z so dragging never changes depth.
			temPos.z = transform.position.z;
			transform.position = temPos;
			
			// Implement script on game
			Holding();
		}
	}
	
	public void reset() {
		TweenParms par = new TweenParms ()
			.Prop ("position", origin)
				.Ease (type);	
		HOTween.To (transform, 1f, par);
	}
}
