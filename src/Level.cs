/// <summary>
/// The current wave level of a run; a run starts at 1.
/// </summary>
public class Level
{
	public static int level = 1;
}
