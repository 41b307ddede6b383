// Stand-in for the engine's own part (the player loop, messages and level loads), which the example
// and the tests drive in place of the Unity host program.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Seconds of game time in one frame step, before Time.timeScale.
		/// </summary>
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static string pressedButton;

		/// <summary>
		/// What OnGUI drew in the last frame: label texts, button captions and texture names.
		/// </summary>
		public static readonly List<string> Drawn = new List<string>();
		public static readonly List<string> LoadedLevels = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> Log = new List<string>();
		public static bool Quitted;

		/// <summary>
		/// Runs frames as a scene load and the player loop do: Awake once on the behaviours added since
		/// the last step, then Start once on the enabled ones, then FixedUpdate, Update and OnGUI on
		/// every enabled behaviour.
		/// </summary>
		public static void Step( int frames = 1 )
		{
			for ( int frame = 0; frame < frames; frame++ )
			{
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.fixedDeltaTime = FrameTime * Time.timeScale;
				foreach ( MonoBehaviour behaviour in Behaviours() )
				{
					if ( !behaviour.awoken && !behaviour.gameObject.destroyed )
					{
						behaviour.awoken = true;
						Send( behaviour, "Awake", null );
					}
				}
				foreach ( MonoBehaviour behaviour in Behaviours() )
				{
					if ( behaviour.awoken && !behaviour.started && behaviour.enabled && !behaviour.gameObject.destroyed )
					{
						behaviour.started = true;
						Send( behaviour, "Start", null );
					}
				}
				foreach ( string message in new[] { "FixedUpdate", "Update", "OnGUI" } )
				{
					if ( message == "OnGUI" )
					{
						Drawn.Clear();
					}
					foreach ( MonoBehaviour behaviour in Behaviours() )
					{
						if ( behaviour.started && behaviour.enabled && !behaviour.gameObject.destroyed )
						{
							Send( behaviour, message, null );
						}
					}
				}
			}
		}

		/// <summary>
		/// Presses the GUI button with this caption on the next OnGUI that draws it.
		/// </summary>
		public static void PressButton( string caption )
		{
			pressedButton = caption;
		}

		/// <summary>
		/// Starts over: no objects, preferences, records or logins, the default screen and this
		/// machine's platform.
		/// </summary>
		public static void Reset()
		{
			Objects.Clear();
			Drawn.Clear();
			LoadedLevels.Clear();
			OpenedURLs.Clear();
			Log.Clear();
			Quitted = false;
			pressedButton = null;
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.deltaTime = FrameTime;
			Time.fixedDeltaTime = FrameTime;
			Screen.width = 1024;
			Screen.height = 768;
			Application.platform = Application.thisMachine;
			SolnoLio.Reset();
			SolnoLioInApp.Instance = new SolnoLioInApp();
		}

		internal static void Send( MonoBehaviour behaviour, string message, object value )
		{
			for ( Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType )
			{
				MethodInfo method = type.GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				if ( method != null )
				{
					method.Invoke( behaviour, method.GetParameters().Length == 0 ? null : new[] { value } );
					return;
				}
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach ( GameObject gameObject in Objects.ToArray() )
			{
				foreach ( Component component in gameObject.components.ToArray() )
				{
					if ( component is MonoBehaviour )
					{
						behaviours.Add( (MonoBehaviour)component );
					}
				}
			}
			return behaviours;
		}
	}
}
