using UnityEngine;
using Holoville.HOTween;

public class MoveIn : MonoBehaviour {
	public Vector3 offset = new Vector3 (0, -10, 0);

	/// <summary>
	/// Slides out of view by offset over 1 s.
	/// </summary>
	public void AnimationOut(){
		TweenParms par = new TweenParms ()
			.Prop ("position", transform.position + offset)
			.Ease (EaseType.EaseInOutBack);
		HOTween.To (transform, 1f, par);
	}
}
