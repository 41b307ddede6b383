using UnityEngine;

/// <summary>
/// Runs and halts the replay in the InGame scene through the game's time scale.
/// </summary>
public class ReplayManager : MonoBehaviour
{
	public void Play()
	{
		Time.timeScale = 1f;
	}
	
	public void Stop()
	{
		Time.timeScale = 0f;
	}
}
