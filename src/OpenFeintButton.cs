/*
 * Start sets the material once from SolnoLio.IsOnline. Update then polls the online state each
 * frame and redraws only when it differs from the last state seen. Clicks do nothing.
 */
using UnityEngine;

/// <summary>
/// Shows the enabled or disabled material to match the online state of SolnoLio.
/// </summary>
public class OpenFeintButton : GUI3DButton
{
	public Material EnabledMaterial;
	public Material DisabledMaterial;
	
	/// <summary>
	/// Starts false, so if already online, the first Update redraws once more and records true.
	/// </summary>
	private bool lastState;
	
	// Use this for initialization
	void Start () 
	{
		if ( SolnoLio.IsOnline() )
		{
			renderer.material = EnabledMaterial;
		}
		else
		{
			renderer.material = DisabledMaterial;
		}
	}
	
	public override void OnClick( Vector3 relativePosition )
	{
	}
	
	private void Initialize()
	{
		GameInfo info = FindObjectOfType( typeof(GameInfo) ) as GameInfo;
		GameAchievements achievements = FindObjectOfType( typeof(GameAchievements) ) as GameAchievements;
		GameLeaderboards leaderboards = FindObjectOfType( typeof(GameLeaderboards) ) as GameLeaderboards;
		SolnoLioStatusGUI status = FindObjectOfType( typeof(SolnoLioStatusGUI) ) as SolnoLioStatusGUI;
		Debug.Log( info + " - " + achievements + " - " + leaderboards + " - " + status );
		
		SolnoLio.Enable = true;
		SolnoLio.Login( SolnoLioBackend.OPENFEINT,info,achievements,leaderboards,status );		
	}
	
	/// <summary>
	/// Redraws from the current state without waiting for a change to be detected.
	/// </summary>
	void OnClose()
	{
		UpdateState();				
	}
	
	void Update()
	{		
		if ( SolnoLio.IsOnline() != lastState )
		{
			UpdateState();				
			lastState = SolnoLio.IsOnline();
		}
	}
	
	private void UpdateState()
	{
		if ( SolnoLio.IsOnline() )
		{
			renderer.material = EnabledMaterial;
		}
		else
		{
			renderer.material = DisabledMaterial;
		}	
	}
}
