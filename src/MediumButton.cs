/*
 * A click pushes the tutorial checkbox's Checked value, then "Medium", onto the scene parameters
 * and loads SelectAvatar; while Disabled it instead eases in UnlockMediumPopup unless that popup
 * is easing or showing.
 */
using UnityEngine;

/// <summary>
/// Same as EasyButton with "Medium", but while locked it only shows the unlock popup.
/// </summary>
public class MediumButton : GUI3DInteractiveObject 
{
	public GUI3DPanel UnlockMediumPopup;	
	public bool LoadingScreen;
	public bool Disabled;	
	private SceneParamsManager paramMgr;
	private SceneLoader loader;
	private GUI3DCheckbox tutorialCheckbox;
	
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
			// Because the parameters are a stack, the next scene pops "Medium" first and then this
			// flag.
			paramMgr.Push( tutorialCheckbox.Checked );
			paramMgr.Push( "Medium" );
			
			loader.LoadScene( "SelectAvatar",LoadingScreen );
		}
		else if ( !UnlockMediumPopup.IsEasingIn && !UnlockMediumPopup.IsEasingOut && !UnlockMediumPopup.IsShowing )
		{
			UnlockMediumPopup.StartEaseIn();
		}
	}
}
