using UnityEngine;

/// <summary>
/// A surface made of its child spots (dirt, foam or water). The brush is the pointer's world point moved
/// by the adjust offset: while clearing, the spots within radius of it are hidden; while filling, shown.
/// </summary>
public class CanErase : MonoBehaviour {
	public float radius = 0.5f;
	Vector3 adjust;
	bool canFill, canClear;

	public void setAdjust(Vector3 value){
		adjust = value;
	}
	public void setCanFill(bool value){
		canFill = value;
	}
	public void setCanClear(bool value){
		canClear = value;
	}

	public virtual void Finish_Fill(){
	}
	public virtual void Finish_Clear(){
	}

	void Update () {
		if (!canFill && !canClear) return;
		Vector3 brush = Camera.main.ScreenToWorldPoint(Input.mousePosition) + adjust;
		int count = 0, shown = 0;
		foreach (Transform spot in transform) {
			brush.z = spot.position.z;
			if (Vector3.Distance(spot.position, brush) <= radius) spot.gameObject.SetActive(canFill);
			count++;
			if (spot.gameObject.activeSelf) shown++;
		}
		// Called each frame while the surface stays full or clean.
		if (canFill && shown == count) Finish_Fill();
		if (canClear && shown == 0) Finish_Clear();
	}
}
