using UnityEngine;

/// <summary>
/// Turns the engine's pointer messages into OnPress, OnRelease and OnClick. Events are taken only
/// while CheckEvents is on here and on every GUI3DManager and GUI3DPanel above.
/// </summary>
public class GUI3DInteractiveObject : GUI3DObject
{
	public bool CheckEvents = true;
	
	/// <summary>
	/// Called on the press and then once a frame while held.
	/// </summary>
	public virtual void OnPress( Vector3 relativePosition )
	{
	}
	
	public virtual void OnClick( Vector3 relativePosition )
	{
	}
	
	public virtual void OnRelease()
	{
	}
	
	void OnMouseDown()
	{
		if ( TakesEvents() )
		{
			OnPress( Vector3.zero );
		}
	}
	
	void OnMouseDrag()
	{
		if ( TakesEvents() )
		{
			OnPress( Vector3.zero );
		}
	}
	
	// The release comes before the click.
	void OnMouseUp()
	{
		if ( TakesEvents() )
		{
			OnRelease();
			OnClick( Vector3.zero );
		}
	}
	
	private bool TakesEvents()
	{
		if ( !CheckEvents )
		{
			return false;
		}
		for ( Transform current = transform; current != null; current = current.parent )
		{
			GUI3DManager manager = current.GetComponent<GUI3DManager>();
			GUI3DPanel panel = current.GetComponent<GUI3DPanel>();
			if ( ( manager != null && !manager.CheckEvents ) || ( panel != null && !panel.CheckEvents ) )
			{
				return false;
			}
		}
		return true;
	}
}
