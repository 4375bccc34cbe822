using UnityEngine;

/// <summary>
/// Race state shared between scripts: the car tagged "Player" and whether the checkpoint clock runs.
/// </summary>
public class helperclass
{
	public static GameObject playercar;
	public static bool timestart;
}
