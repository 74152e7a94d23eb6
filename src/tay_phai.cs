/*
 * While held, turns on filling for vetban, or for ban when vetban is unassigned, and passes it the
 * offset from this object to pos_taget; releasing turns filling off on that same target.
 */
using UnityEngine;

public class tay_phai : Holdable {
	public Transform tayphai,pos_taget;
	public ban_dia vetban;
	public ban_noi ban;
	
	public override void Prepare() {
	}
	
	public override void StartHold() {
		if (vetban == null) {
			ban.setAdjust(pos_taget.position - transform.position);
			ban.setCanFill(true);
		} else {
			vetban.setAdjust (pos_taget.position - transform.position);
			vetban.setCanFill (true);
		}
	}
	
	
	public override void Holding() {   
	}
	
	public override void FinishHold() 
	{
		if (vetban == null ) {
			ban.setCanFill(false);
		} else {
			vetban.setCanFill(false);
		}
	}
	
}
