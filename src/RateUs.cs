using UnityEngine;

/// <summary>
/// Asks the player to rate the game once LaunchesBeforeAsking launches are counted, until the player
/// rates it or declines. "Later" starts the count again.
/// </summary>
public class RateUs : MonoBehaviour
{
	public int LaunchesBeforeAsking = 5;
	public string URL;
	public string Message = "Enjoying the game? Please rate it!";
	
	private bool showMessage;
	
	/// <summary>
	/// Counts this launch and decides whether to ask.
	/// </summary>
	public void Check()
	{
		int launches = PlayerPrefs.GetInt( "RateUsLaunches", 0 ) + 1;
		PlayerPrefs.SetInt( "RateUsLaunches", launches );
		showMessage = PlayerPrefs.GetInt( "RateUsDone", 0 ) == 0 && launches >= LaunchesBeforeAsking;
	}
	
	public bool HaveToShowMessage()
	{
		return showMessage;
	}
	
	public void Draw()
	{
		float width = 300f;
		float left = ( Screen.width - width ) / 2;
		float top = Screen.height / 2;
		GUI.Label( new Rect( left, top - 60, width, 50 ), Message );
		
		if ( GUI.Button( new Rect( left, top, 95, 40 ), "Rate" ) )
		{
			Application.OpenURL( URL );
			PlayerPrefs.SetInt( "RateUsDone", 1 );
			showMessage = false;
		}
		else if ( GUI.Button( new Rect( left + 100, top, 95, 40 ), "Later" ) )
		{
			PlayerPrefs.SetInt( "RateUsLaunches", 0 );
			showMessage = false;
		}
		else if ( GUI.Button( new Rect( left + 200, top, 95, 40 ), "No, thanks" ) )
		{
			PlayerPrefs.SetInt( "RateUsDone", 1 );
			showMessage = false;
		}
	}
}
