/*
 * Opens SolnoLio's leaderboards on click only when the social service is available and online;
 * otherwise the click is ignored.
 */
using UnityEngine;

public class ScoreButton: GUI3DInteractiveObject
{	
	public override void OnClick(Vector3 relativePosition)
	{
		Debug.Log( SolnoLio.IsSocialNetworkServiceAvailable() + " - " + SolnoLio.IsOnline() );
		if ( SolnoLio.IsSocialNetworkServiceAvailable() && SolnoLio.IsOnline() )
		{
			SolnoLio.OpenLeaderboards();
		}
	}
}
