// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// call, so that they run under .NET. Nothing is rendered; Host (Host.cs) plays the engine's own part.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static Object FindObjectOfType( Type type )
		{
			foreach ( GameObject gameObject in Host.Objects )
			{
				foreach ( Component component in gameObject.components )
				{
					if ( type.IsInstanceOfType( component ) )
					{
						return component;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Keeps the object (for a component, its game object) across level loads.
		/// </summary>
		public static void DontDestroyOnLoad( Object target )
		{
			Component component = target as Component;
			GameObject gameObject = component != null ? component.gameObject : (GameObject)target;
			gameObject.kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// The components of type T on this object and on every object below it.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect( transform, found );
			return found.ToArray();
		}

		private static void Collect<T>( Transform transform, List<T> found ) where T : Component
		{
			foreach ( Component component in transform.gameObject.components )
			{
				if ( component is T )
				{
					found.Add( (T)component );
				}
			}
			foreach ( Transform child in transform.children )
			{
				Collect( child, found );
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;

		public Transform transform { get; private set; }
		/// <summary>
		/// Every stand-in game object carries one renderer from the start.
		/// </summary>
		public Renderer renderer { get; private set; }

		public GameObject( string name = "New Game Object" )
		{
			this.name = name;
			Host.Objects.Add( this );
			transform = AddComponent<Transform>();
			renderer = AddComponent<Renderer>();
		}

		public static GameObject Find( string name )
		{
			return Host.Objects.Find( gameObject => gameObject.name == name );
		}

		/// <summary>
		/// A MonoBehaviour added here gets Awake and Start on the host's next frame step.
		/// </summary>
		public Component AddComponent( Type componentType )
		{
			Component component = (Component)Activator.CreateInstance( componentType );
			component.gameObject = this;
			components.Add( component );
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof(T) );
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find( component => component is T );
		}

		/// <summary>
		/// Calls the method of that name on every MonoBehaviour of this object, with the value when the
		/// method takes one.
		/// </summary>
		public void SendMessage( string methodName, object value = null )
		{
			foreach ( Component component in components.ToArray() )
			{
				if ( component is MonoBehaviour )
				{
					Host.Send( (MonoBehaviour)component, methodName, value );
				}
			}
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ( parentTransform != null )
				{
					parentTransform.children.Remove( this );
				}
				parentTransform = value;
				if ( value != null )
				{
					value.children.Add( this );
				}
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set
			{
				Quaternion parentRotation = parent == null ? Quaternion.identity : parent.rotation;
				localRotation = new Quaternion( -parentRotation.x, -parentRotation.y, -parentRotation.z, parentRotation.w ) * value;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D( int width, int height )
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3( 0f, 0f, 0f );

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public static Vector3 operator -( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}

		public static Vector3 operator *( Vector3 a, float d )
		{
			return new Vector3( a.x * d, a.y * d, a.z * d );
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion( 0f, 0f, 0f, 1f );

		public Quaternion( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// A turn of angle degrees around axis; a zero axis gives no turn.
		/// </summary>
		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			float length = (float)Math.Sqrt( axis.x * axis.x + axis.y * axis.y + axis.z * axis.z );
			if ( length == 0f )
			{
				return identity;
			}
			float half = angle * Mathf.Deg2Rad * 0.5f;
			float scale = Mathf.Sin( half ) / length;
			return new Quaternion( axis.x * scale, axis.y * scale, axis.z * scale, Mathf.Cos( half ) );
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect( float x, float y, float width, float height )
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)( Math.PI / 180.0 );

		public static float Sin( float f )
		{
			return (float)Math.Sin( f );
		}

		public static float Cos( float f )
		{
			return (float)Math.Cos( f );
		}

		public static int FloorToInt( float f )
		{
			return (int)Math.Floor( f );
		}

		public static float Clamp01( float value )
		{
			return Math.Max( 0f, Math.Min( 1f, value ) );
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// An int from min up to, but not including, max; min when the range is empty.
		/// </summary>
		public static int Range( int min, int max )
		{
			return max > min ? random.Next( min, max ) : min;
		}

		public static float Range( float min, float max )
		{
			return min + (float)random.NextDouble() * ( max - min );
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = Host.FrameTime;
		public static float fixedDeltaTime { get; internal set; } = Host.FrameTime;
		public static float timeScale { get; set; } = 1f;
	}

	/// <summary>
	/// The screen size is set by the host.
	/// </summary>
	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application
	{
		internal static readonly RuntimePlatform thisMachine =
			RuntimeInformation.IsOSPlatform( OSPlatform.Windows ) ? RuntimePlatform.WindowsPlayer :
			RuntimeInformation.IsOSPlatform( OSPlatform.OSX ) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// This machine's platform unless the host sets another.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = thisMachine;
		/// <summary>
		/// The game's data folder, where the placeholder art lies under Resources.
		/// </summary>
		public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd( Path.DirectorySeparatorChar );
		public static string persistentDataPath { get; set; } =
			Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), "unity3d" );

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad and records the level's name.
		/// </summary>
		public static void LoadLevel( string name )
		{
			Debug.Log( "Loading level " + name );
			Host.LoadedLevels.Add( name );
			foreach ( GameObject gameObject in Host.Objects.ToArray() )
			{
				if ( !gameObject.kept )
				{
					gameObject.destroyed = true;
					Host.Objects.Remove( gameObject );
				}
			}
		}

		public static void OpenURL( string url )
		{
			Debug.Log( "Opening " + url );
			Host.OpenedURLs.Add( url );
		}

		public static void Quit()
		{
			Debug.Log( "Quit" );
			Host.Quitted = true;
		}
	}

	/// <summary>
	/// Saved preferences, held in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt( string key, int defaultValue )
		{
			return Get( key, defaultValue );
		}

		public static float GetFloat( string key, float defaultValue )
		{
			return Get( key, defaultValue );
		}

		public static string GetString( string key, string defaultValue )
		{
			return Get( key, defaultValue );
		}

		public static void SetInt( string key, int value )
		{
			values[key] = value;
		}

		public static void SetFloat( string key, float value )
		{
			values[key] = value;
		}

		public static void SetString( string key, string value )
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		private static T Get<T>( string key, T defaultValue )
		{
			object value;
			return values.TryGetValue( key, out value ) && value is T ? (T)value : defaultValue;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Loads the PNG image at dataPath/Resources/path.png as a texture; null when there is none.
		/// </summary>
		public static Object Load( string path, Type systemTypeInstance )
		{
			string file = Path.Combine( Application.dataPath, "Resources", path + ".png" );
			if ( !File.Exists( file ) || !systemTypeInstance.IsAssignableFrom( typeof(Texture2D) ) )
			{
				return null;
			}
			// A PNG file's header chunk holds the width and the height, big-endian, at bytes 16 and 20.
			byte[] png = File.ReadAllBytes( file );
			Texture2D texture = new Texture2D( BinaryPrimitives.ReadInt32BigEndian( png.AsSpan( 16 ) ), BinaryPrimitives.ReadInt32BigEndian( png.AsSpan( 20 ) ) );
			texture.name = Path.GetFileNameWithoutExtension( file );
			return texture;
		}
	}

	public static class Debug
	{
		public static void Log( object message )
		{
			Console.WriteLine( message );
			Host.Log.Add( Convert.ToString( message ) );
		}
	}

	public class GUIStyle
	{
	}

	/// <summary>
	/// Draws nothing: Host.Drawn records each label's text, button's caption and texture's name.
	/// </summary>
	public static class GUI
	{
		public static void Label( Rect position, string text )
		{
			Host.Drawn.Add( text );
		}

		public static void Label( Rect position, string text, GUIStyle style )
		{
			Host.Drawn.Add( text );
		}

		public static void DrawTexture( Rect position, Texture image )
		{
			Host.Drawn.Add( image.name );
		}

		/// <summary>
		/// True once, when the host has pressed the button with this caption.
		/// </summary>
		public static bool Button( Rect position, string text )
		{
			Host.Drawn.Add( text );
			if ( Host.pressedButton != text )
			{
				return false;
			}
			Host.pressedButton = null;
			return true;
		}
	}
}
