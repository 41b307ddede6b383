/*
 * Loads the InGame scene on click, through a loading screen unless LoadingScreen is cleared.
 */
using UnityEngine;

public class HowToPlayButton : GUI3DInteractiveObject 
{
	public bool LoadingScreen = true;
	private SceneLoader loader;

	// Use this for initialization
	void Start () 
	{
		loader = FindObjectOfType( typeof(SceneLoader) ) as SceneLoader;
	}
	
	public override void OnClick(Vector3 relativePosition)
	{
		loader.LoadScene( "InGame",LoadingScreen );
	}
}
