using UnityEngine;

/// <summary>
/// Helpers for UI created at run time.
/// </summary>
public static class GameTools
{
    /// <summary>
    /// Puts a panel just placed under a parent at the parent's origin, unscaled and unrotated.
    /// </summary>
    public static void Init(Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
    }
}
