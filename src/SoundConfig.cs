/// <summary>
/// The volumes chosen by the player, from 0 to 1.
/// </summary>
public class SoundConfig
{
	public static float fxVolume = 1f;
	public static float musicVolume = 1f;
}
