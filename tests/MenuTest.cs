using UnityEngine;
using Xunit;

// The engine stand-in is one static host, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts the host over and builds the few objects that its scene would hold.
/// </summary>
public abstract class MenuTest
{
	protected MenuTest()
	{
		Host.Reset();
	}

	protected static T Add<T>( string name = "Object", Component parent = null ) where T : Component
	{
		GameObject gameObject = new GameObject( name );
		if ( parent != null )
		{
			gameObject.transform.parent = parent.transform;
		}
		return gameObject.AddComponent<T>();
	}

	protected static GUI3DPanel HiddenPanel( string name = "Panel", Component parent = null )
	{
		GUI3DPanel panel = Add<GUI3DPanel>( name, parent );
		panel.Visible = false;
		return panel;
	}

	protected static void Click( Component target )
	{
		target.gameObject.SendMessage( "OnMouseDown" );
		target.gameObject.SendMessage( "OnMouseUp" );
	}

	protected static object[] Pop( SceneParamsManager parameters, int count )
	{
		object[] values = new object[count];
		for ( int i = 0; i < count; i++ )
		{
			values[i] = parameters.Pop();
		}
		return values;
	}
}
