/*
 * Starts an Easy game. It pushes the tutorial checkbox state and then "Easy" onto
 * SceneParamsManager and loads the avatar selection scene, where PlayGameButton pops the mode from
 * the top.
 */
using UnityEngine;

public class EasyButton : GUI3DInteractiveObject 
{
	public bool LoadingScreen = false;
	private SceneParamsManager paramMgr;
	private SceneLoader loader;
	private GUI3DCheckbox	tutorialCheckbox;
	
	// Use this for initialization
	void Start () 
	{
		paramMgr = (SceneParamsManager)FindObjectOfType( typeof(SceneParamsManager) );
		loader = (SceneLoader)FindObjectOfType( typeof(SceneLoader) );
		// Takes the first GUI3DCheckbox found in the scene as the tutorial checkbox.
		tutorialCheckbox = (GUI3DCheckbox)FindObjectOfType( typeof(GUI3DCheckbox) );
	}
	
	public override void OnClick( Vector3 relativePosition )
	{
		if ( tutorialCheckbox.Checked )
		{
			paramMgr.Push( true );
		}
		else
		{
			paramMgr.Push( false );
		}
		paramMgr.Push( "Easy" );
		
		loader.LoadScene( "SelectAvatar",LoadingScreen );
	}
}
