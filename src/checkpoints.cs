/// <summary>
/// The checkpoint clock: seconds left before the game is over.
/// </summary>
public class checkpoints
{
	public static float checkpointtime;
}
