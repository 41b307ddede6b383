// Stand-ins for the SolnoLio services that the game calls: the social service (achievements and
// leaderboards), the in-app store and the analytics events. Nothing here reaches a server.
using System.Collections.Generic;
using UnityEngine;

public enum SolnoLioBackend
{
	OPENFEINT
}

/// <summary>
/// The social service: available once enabled, offline until Login and after Disconnect; opening a
/// board only logs it.
/// </summary>
public class SolnoLio
{
	public static bool Enable;
	private static bool online;

	public static bool IsSocialNetworkServiceAvailable()
	{
		return Enable;
	}

	public static bool IsOnline()
	{
		return online;
	}

	public static void Login( SolnoLioBackend backend, GameInfo info, GameAchievements achievements, GameLeaderboards leaderboards, SolnoLioStatusGUI status )
	{
		Debug.Log( "SolnoLio: logged in to " + backend );
		online = true;
	}

	/// <summary>
	/// The connection drops; only a test's own call does this.
	/// </summary>
	public static void Disconnect()
	{
		online = false;
	}

	public static void OpenAchievements()
	{
		Debug.Log( "SolnoLio: achievements opened" );
	}

	public static void OpenLeaderboards()
	{
		Debug.Log( "SolnoLio: leaderboards opened" );
	}

	internal static void Reset()
	{
		Enable = false;
		online = false;
	}
}

/// <summary>
/// The in-app store. It answers unpaid: nothing is bought, and Buy calls its error callback, or its
/// cancel callback when the player dismisses the purchase. Only a test's own call to MarkPurchased
/// marks a product bought.
/// </summary>
public class SolnoLioInApp
{
	public delegate void OnSuccess( string productId, string receipt, int quantity );
	public delegate void OnError( string error );

	public static SolnoLioInApp Instance { get; internal set; } = new SolnoLioInApp();

	/// <summary>
	/// Set by a test: the player dismisses the next purchase.
	/// </summary>
	public bool PlayerCancels;
	private readonly List<string> purchased = new List<string>();

	public bool IsInAppPurchased( string productId )
	{
		return purchased.Contains( productId );
	}

	public void Buy( string productId, int quantity, OnSuccess onSuccess, OnError onError, OnError onCancel )
	{
		Debug.Log( "SolnoLioInApp: " + productId + " is not bought" );
		if ( PlayerCancels )
		{
			onCancel( "cancelled" );
		}
		else
		{
			onError( "the store is not available" );
		}
	}

	public void MarkPurchased( string productId )
	{
		purchased.Add( productId );
	}
}

/// <summary>
/// The analytics service: an event is only logged, with its parameters.
/// </summary>
public class SolnoLioFlurry
{
	public static void LogEvent( string eventName, Dictionary<string, string> parameters )
	{
		Debug.Log( "SolnoLioFlurry: " + eventName + " " + string.Join( ", ", parameters ) );
	}
}

public class GameInfo : MonoBehaviour
{
}

public class GameAchievements : MonoBehaviour
{
}

public class GameLeaderboards : MonoBehaviour
{
}

public class SolnoLioStatusGUI : MonoBehaviour
{
}
