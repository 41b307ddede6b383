using System;
using UnityEngine;

/// <summary>
/// Does the engine's part for the first scene: creates the object that holds ARMLicenseListener,
/// runs a few frames and prints what the listener drew and the levels it loaded.
/// </summary>
public class Program
{
	public static void Main()
	{
		new GameObject( "ARMLicense" ).AddComponent<ARMLicenseListener>();
		for ( int frame = 1; frame <= 3; frame++ )
		{
			Host.Step();
			Console.WriteLine( "Frame " + frame + " drew: " + string.Join( ", ", Host.Drawn ) );
		}
		Console.WriteLine( "Levels loaded: " + string.Join( ", ", Host.LoadedLevels ) );
	}
}
