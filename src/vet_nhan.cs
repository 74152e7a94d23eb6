/*
 * When this mark is fully cleared, spawns par once and a second later either increments GameM.ao
 * and loads man33, while ao is below 4, or enables ani.
 */
using UnityEngine;

public class vet_nhan : CanEraseable {
	public GameObject par;
	public Animator ani;
	bool ready = true;

	void loadlv(){
		Application.LoadLevel ("man33");
	}

	void loadlv1(){
		if (ani != null) {
			ani.enabled=true;
		}
	}
	
	public override void Finish_Fill() 
	{
	}
	
	public override void Finish_Clear() 
	{
		if(ready){
			ready = false;
			
			if(GameM.ao < 4 ){
				GameM.ao ++;
				Instantiate(par,Vector3.zero, Quaternion.identity);
				Invoke("loadlv",1f);
			} else {
				Instantiate(par,Vector3.zero, Quaternion.identity);
				Invoke("loadlv1",1f);
			}
		}
	}
}
