/*
 * Runs a one-time cleaning sequence on click: this object tweens beside relau, tilts, shows
 * giotnuoc, then nuoc1 and nuoc2 a second apart, plays its out animation, and flips relau's scale
 * while hiding both. Chained Invoke delays and tween callbacks set the order, and relau's collider
 * is enabled only at the end.
 */
using UnityEngine;
using Holoville.HOTween;

public class nuoc_lau_san : MonoBehaviour {
	public GameObject relau,nuoc1,nuoc2,giotnuoc,pos_giotnuoc;
	BoxCollider2D box;
	public MoveIn move_nuoc_lau_san;
	bool ready = true;
	// Use this for initialization
	void Start () {
		Invoke ("showHint",1f);
		box = relau.GetComponent<BoxCollider2D> ();
		// relau stays unclickable until _openComplete2 runs.
		box.enabled = false;
	}

	public void openStart(){
		TweenParms par = new TweenParms ()
			.Prop ("localScale", new Vector3 (0, 1, 1))
			.Ease (EaseType.EaseInOutBack)
			.OnComplete (_openComplete1);
		// Scale x reaches 0 before nuoc1 and nuoc2 are hidden, so they vanish while relau is flat.
		HOTween.To (relau.transform, 0.2f, par);
	}
	void _openComplete1(){
		nuoc1.SetActive (false);
		nuoc2.SetActive (false);
		TweenParms par = new TweenParms ()
			.Prop ("localScale", Vector3.one)
			.Ease (EaseType.EaseInOutBack)
			.OnComplete (_openComplete2);
		HOTween.To (relau.transform, 0.2f, par);
	}
	void _openComplete2(){
		box.enabled = true;
		HintController.current.showHintOne (relau.transform.position);
	}

	void  showNC1(){
		nuoc1.SetActive (true);
		Invoke ("showNC2",1f);
	}

	void showNC2(){
		nuoc2.SetActive (true);
		giotnuoc.SetActive (false);
		move_nuoc_lau_san.AnimationOut ();
		Invoke ("openStart",1f);
	}

	void showHint(){
		HintController.current.showHintOne (gameObject.transform.position);
	}

	void _endAnimationIn(){
		gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,0,140));
		giotnuoc.transform.position = pos_giotnuoc.transform.position;
		giotnuoc.SetActive (true);
		Invoke ("showNC1", 1f);
	}
	
	void ani(){
		TweenParms par = new TweenParms ()
			.Prop ("position", relau.transform.position+Vector3.up*0.7f+Vector3.right*0.2f)
			.Ease (EaseType.EaseInOutBack)
			.OnComplete (_endAnimationIn);
		HOTween.To (transform,1f,par);
	}
	void OnMouseDown(){
		// ready never returns to true, so later clicks do nothing.
		if(ready){
			HintController.current.hide();
			ready = false;
			ani();
		}
	}
	void OnMouseUp(){
	}
	// Update is called once per frame
	void Update () {
	}
}
