using UnityEngine;

public class tay_phai_41 : MonoBehaviour {
	bool ishold;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Follows the pointer while pressed and, unlike the other draggables, stays where it is
	/// released.
	/// </summary>
	void OnMouseDown(){
		ishold = true;
	}
	void OnMouseUp(){
		ishold = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (ishold) {		
			Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(temPos.x,temPos.y,transform.position.z);
		}
	}
}
