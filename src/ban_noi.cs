using UnityEngine;

/// <summary>
/// Adds nothing to CanErase; only the type differs.
/// </summary>
public class ban_noi : CanErase {
}
