/*
 * Opens the achievements view on click only when SolnoLio reports both that the service is
 * available and that it is online; otherwise the click does nothing.
 */
using UnityEngine;

public class AchievementsButton : GUI3DInteractiveObject
{
	public AchievementsButton()
	{
	}

	public override void OnClick(Vector3 relativePosition)
	{
		Debug.Log(SolnoLio.IsSocialNetworkServiceAvailable() + " - " + SolnoLio.IsOnline());
		if(SolnoLio.IsSocialNetworkServiceAvailable() && SolnoLio.IsOnline())
		{
			SolnoLio.OpenAchievements();
		}
		
	}

}
