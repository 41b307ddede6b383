/*
 * Same flow as EasyButton, with "Hard" as the mode. While Disabled, which LevelUnlocker sets, a
 * click opens UnlockHardPopup instead of loading a scene.
 */
using UnityEngine;

public class HardButton : GUI3DInteractiveObject 
{
	public GUI3DPanel UnlockHardPopup;	
	public bool LoadingScreen;
	public bool Disabled;	
	private SceneParamsManager paramMgr;
	private SceneLoader loader;
	private GUI3DCheckbox tutorialCheckbox;
	
	// Use this for initialization
	void Start () 
	{
		paramMgr = (SceneParamsManager)FindObjectOfType( typeof(SceneParamsManager) );
		loader = (SceneLoader)FindObjectOfType( typeof(SceneLoader) );
		tutorialCheckbox = (GUI3DCheckbox)FindObjectOfType( typeof(GUI3DCheckbox) );
	}
	
	public override void OnClick( Vector3 relativePosition )
	{
		if ( !Disabled )
		{
			if ( tutorialCheckbox.Checked )
			{
				paramMgr.Push( true );
			}
			else
			{
				paramMgr.Push( false );
			}
			paramMgr.Push( "Hard" );
			
			loader.LoadScene( "SelectAvatar",LoadingScreen );
		}
		else
		{
			// Opens the popup only when it is fully hidden. Clicks during its easing, or while it
			// is already open, do nothing.
			if ( !UnlockHardPopup.IsEasingIn && !UnlockHardPopup.IsEasingOut && !UnlockHardPopup.IsShowing )
			{
				UnlockHardPopup.StartEaseIn();
			}
		}
	}
}
