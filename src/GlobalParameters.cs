using UnityEngine;

/// <summary>
/// The game's tuning values: the scene's own object, or one with the defaults when it has none.
/// </summary>
public class GlobalParameters : MonoBehaviour
{
	public int MetersToUnlockNormalMode = 1000;
	public int MetersToUnlockHardMode = 2000;
	
	public static GlobalParameters Instance
	{
		get
		{
			GlobalParameters parameters = FindObjectOfType( typeof(GlobalParameters) ) as GlobalParameters;
			if ( parameters == null )
			{
				parameters = new GameObject( "GlobalParameters" ).AddComponent<GlobalParameters>();
			}
			return parameters;
		}
	}
}
