using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Dragged while pressed, then sent back to where it started; subclasses act on press, drag and release.
/// </summary>
public abstract class Holdable : MonoBehaviour {
	public Transform originPos;

	bool isHold;
	protected Vector3 origin;

	public bool enableReset = true;
	public EaseType type = EaseType.EaseInOutBack;

	public abstract void Prepare();
	public abstract void StartHold();
	public abstract void Holding();
	public abstract void FinishHold();

	void Start () {
		// Runs before origin is captured, so a position set in Prepare becomes the return point.
		Prepare ();
		if(originPos == null) {
			origin = transform.position;
		} else {
			origin = originPos.position;
		}
	}

	void OnMouseDown(){
		isHold = true;
		StartHold();
	}

	void OnMouseUp(){
		isHold = false;
		// FinishHold sees the drop position, before the return tween starts.
		FinishHold();
		if(enableReset) reset();
	}

	void Update () {
		if (isHold) {
			Vector3 temPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Keep this object's depth; the converted point would otherwise lie at the camera's z.
			temPos.z = transform.position.z;
			transform.position = temPos;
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
