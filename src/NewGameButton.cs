/*
 * Loads the scene named in SceneName on click, by default through a loading screen.
 */
using UnityEngine;

public class NewGameButton : GUI3DInteractiveObject 
{
	public string SceneName;
	public bool 	LoadingScreen = true;
	private SceneLoader loader;	
	
	void Start()
	{
		loader = FindObjectOfType( typeof(SceneLoader) ) as SceneLoader;
	}	
	
	public override void OnClick(Vector3 relativePosition)
	{
		loader.LoadScene( SceneName, LoadingScreen );
	}
}
