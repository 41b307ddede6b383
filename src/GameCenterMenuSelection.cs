/*
 * Keeps the score and achievements icons in step with SolnoLio's online state. The first
 * FixedUpdate hides the MenuGameCenter panel and turns off its events. Every later FixedUpdate
 * polls IsOnline and acts only when the value differs from the last one seen: online shows the
 * enabled items and hides the disabled ones, and offline does the reverse. It uses the icon
 * objects when all four are assigned and otherwise falls back to the four text objects.
 */
using UnityEngine;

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
	
	private bool lastOnlineState = false;
	/// <summary>
	/// Starts false, so nothing is toggled until IsOnline first returns true; until then the
	/// renderers keep their scene state.
	/// </summary>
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
			
			if(EnabledScore != null && EnabledAchievements != null && DisabledScore != null && DisabledAchievements != null)
			{
				// Online shows the enabled icons and hides the disabled ones; offline the reverse.
				EnabledScore.gameObject.renderer.enabled = lastOnlineState;
				EnabledAchievements.gameObject.renderer.enabled = lastOnlineState;
	
				DisabledScore.gameObject.renderer.enabled = !lastOnlineState;
				DisabledAchievements.gameObject.renderer.enabled = !lastOnlineState;
			}
			else
			{
				EnabledScoreTxt.gameObject.renderer.enabled = lastOnlineState;
				EnabledAchievementsTxt.gameObject.renderer.enabled = lastOnlineState;
	
				DisabledScoreTxt.gameObject.renderer.enabled = !lastOnlineState;
				DisabledAchievementsTxt.gameObject.renderer.enabled = !lastOnlineState;
				
			}
			
		}
	}
}
