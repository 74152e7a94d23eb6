/*
 * Lets this item be dragged with the pointer; when released it slides back toward its start at 10
 * units per second. Released over a collider with the same tag, it hides itself, turns on ao_mau
 * or ao_trang depending on id, moves the hint under cua_dong and sets GameM.xong to false.
 */
using UnityEngine;

public class qaotrang : MonoBehaviour {
	bool ishold;
	Vector3 origin;
	public GameObject ao_mau,ao_trang;
	BoxCollider2D box;
	public GameObject cua_dong;
	public int id=1;
	// Use this for initialization
	void Start () {
		origin = transform.position;
		box = GetComponent<BoxCollider2D>();
	}

	void OnMouseDown(){
		AudioContainer.current.play (0);
		ishold = true;
		HintController.current.showHintOne (cua_dong.transform.position + Vector3.right*0.7f + Vector3.down);
	}
	void OnMouseUp(){
		ishold = false;
	}

	void OnTriggerStay2D(Collider2D col){
		// Only id 1 or 2 has an effect; any other id just drags and returns.
		if(gameObject.tag == col.gameObject.tag && !ishold && id==1){
			HintController.current.showHintOne (cua_dong.transform.position + Vector3.down);
			gameObject.SetActive (false);
			ao_mau.SetActive(true);
			GameM.xong = false;
		}
		if(gameObject.tag == col.gameObject.tag && !ishold && id==2){
			HintController.current.showHintOne (cua_dong.transform.position + Vector3.down);
			gameObject.SetActive (false);
			ao_trang.SetActive(true);
			GameM.xong = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (ishold) {		
			Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3(temPos.x,temPos.y,transform.position.z);
		} else {
			transform.position = Vector3.MoveTowards(transform.position,origin,Time.deltaTime*10);
		}
	}
}
