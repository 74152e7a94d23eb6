/*
 * Holding this item turns on filling of vetban and shows bongbong; releasing turns both off again.
 */
using UnityEngine;

public class re_lau : Holdable {
	public CanErase vetban;
	public GameObject bongbong;
	public override void Prepare() 
	{       
	}
	
	public override void StartHold() 
	{      
		vetban.setCanFill (true);
		bongbong.SetActive (true);
	}
	
	
	public override void Holding() 
	{      
	}
	
	public override void FinishHold() 
	{
		vetban.setCanFill (false);
		bongbong.SetActive (false);
	}
	
}
