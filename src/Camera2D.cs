using UnityEngine;

/// <summary>
/// Holds the hit that every input handler raycasts into.
/// </summary>
public class Camera2D
{
	public static RaycastHit hit;
}
