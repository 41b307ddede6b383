/*
 * Starts the game from the avatar screen. It fills SceneParamsManager with the mode, the avatar
 * and "Play", then loads SceneName. A manager object is created if the scene has none.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayGameButton : GUI3DInteractiveObject 
{
	public string SceneName;
	public bool 	LoadingScreen = true;
	private SceneLoader loader;
	private AvatarOptions options;
	private SceneParamsManager paramsMgr;
	
	void Start()
	{
		loader = FindObjectOfType( typeof(SceneLoader) ) as SceneLoader;
		options = FindObjectOfType( typeof(AvatarOptions) ) as AvatarOptions;
		paramsMgr = FindObjectOfType( typeof(SceneParamsManager) ) as SceneParamsManager;
		
		if ( paramsMgr == null )
		{
			GameObject obj = new GameObject();
			paramsMgr = obj.AddComponent( typeof(SceneParamsManager) ) as SceneParamsManager;
		}
	}	
	
	public override void OnClick(Vector3 relativePosition)
	{
		// An empty stack means no menu pushed anything, so defaults are pushed: tutorial off, Easy
		// mode, the current avatar and Play.
		if ( paramsMgr.IsEmpty )
		{
			paramsMgr.Push( false );
			paramsMgr.Push( "Easy" );
			paramsMgr.Push( options.CurrentSelection );
			paramsMgr.Push( "Play" );
		}
		else
		{
			// The top entry must be the mode string pushed by EasyButton or HardButton. It is
			// logged with the avatar and pushed back, leaving the tutorial flag beneath it
			// untouched.
			string mode = (string)paramsMgr.Pop();
			
			Dictionary<string, string> logs = new Dictionary<string, string>();
			logs.Add( "Juega",options.CurrentSelection );
			logs.Add( "Juega_Modo",mode );			
			
			SolnoLioFlurry.LogEvent( "EventWithParams",logs );			
			
			paramsMgr.Push( mode );
			paramsMgr.Push( options.CurrentSelection );
			paramsMgr.Push( "Play" );
		}
		loader.LoadScene( SceneName,LoadingScreen );
	}
}
