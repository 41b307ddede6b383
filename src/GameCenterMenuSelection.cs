using UnityEngine;

/// <summary>
/// Hides the Game Center menu on the first physics step, then swaps enabled and disabled icons
/// whenever the online state changes.
/// </summary>
public class GameCenterMenuSelection : MonoBehaviour
{
	public GUI3DPanel MenuGameCenter;
	public GUI3DPanel MenuNoGameCenter;
	
	public GUI3DObject EnabledScore;
	public GUI3DObject EnabledAchievements;
	public GUI3DObject DisabledScore;
	public GUI3DObject DisabledAchievements;
	
	public GUI3DText EnabledScoreTxt;
	public GUI3DText EnabledAchievementsTxt;
	public GUI3DText DisabledScoreTxt;
	public GUI3DText DisabledAchievementsTxt;
	
	/// <summary>
	/// Starts false, so the first check only runs the swap if the service reports online.
	/// </summary>
	private bool lastOnlineState = false;
	private bool firstUpdate = true;
	
	void Start()
	{
		Debug.Log("Awake: GameCenterMenuSelection");
	}
	
	void FixedUpdate()
	{
		if(firstUpdate)
		{
			Debug.Log("FixedUpdate: GameCenterMenuSelection");
			firstUpdate = false;
			//Init
			MenuGameCenter.EaseInOnStart = false;
			MenuGameCenter.EaseIn = false;
			MenuGameCenter.Visible = false;
			MenuGameCenter.SetVisible(false);
			
			MenuGameCenter.CheckEvents = false;
		}
		else if(SolnoLio.IsOnline() != lastOnlineState)
		{
			lastOnlineState = SolnoLio.IsOnline();
			
			// If any of the object icons is missing, the text versions are used, and all four
			// texts must then be assigned.
			if(EnabledScore != null && EnabledAchievements != null && DisabledScore != null && DisabledAchievements != null)
			{
				// Both directions of change set the same state: enabled is shown and disabled
				// hidden, even when going offline.
				EnabledScore.gameObject.renderer.enabled = true;
				EnabledAchievements.gameObject.renderer.enabled = true;
	
				DisabledScore.gameObject.renderer.enabled = false;
				DisabledAchievements.gameObject.renderer.enabled = false;
			}
			else
			{
				EnabledScoreTxt.gameObject.renderer.enabled = true;
				EnabledAchievementsTxt.gameObject.renderer.enabled = true;
	
				DisabledScoreTxt.gameObject.renderer.enabled = false;
				DisabledAchievementsTxt.gameObject.renderer.enabled = false;
				
			}
			
		}
	}
}
