using UnityEngine;

/// <summary>
/// Re-declares both finish steps abstract, so every subclass must implement them.
/// </summary>
public abstract class CanEraseable : CanErase {
	public abstract override void Finish_Fill();
	public abstract override void Finish_Clear();
}
