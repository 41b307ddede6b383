using UnityEngine;

/// <summary>
/// Loads a scene, at once or after showing the loading message for a frame.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	public string LoadingText = "Loading...";
	private string sceneToLoad;
	private bool loadingShown;
	
	public void LoadScene( string sceneName, bool loadingScreen )
	{
		if ( loadingScreen )
		{
			sceneToLoad = sceneName;
			loadingShown = false;
		}
		else
		{
			Application.LoadLevel( sceneName );
		}
	}
	
	void Update()
	{
		if ( sceneToLoad != null && loadingShown )
		{
			Application.LoadLevel( sceneToLoad );
			sceneToLoad = null;
		}
	}
	
	void OnGUI()
	{
		if ( sceneToLoad != null )
		{
			GUI.Label( new Rect( 4, Screen.height - 22, Screen.width, 22 ), LoadingText );
			loadingShown = true;
		}
	}
}
