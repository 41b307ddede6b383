using UnityEngine;

public class IPhonePaths
{
	/// <summary>
	/// The app's Documents folder on iOS, beside the app bundle that holds Application.dataPath
	/// (".../App.app/Data").
	/// </summary>
	public static string Documents()
	{
		string bundle = Application.dataPath.Substring( 0, Application.dataPath.LastIndexOf( '/' ) );
		return bundle.Substring( 0, bundle.LastIndexOf( '/' ) ) + "/Documents";
	}
}
