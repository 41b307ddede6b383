using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of values that one scene leaves for the next. It survives level loads.
/// </summary>
public class SceneParamsManager : MonoBehaviour
{
	private Stack<object> values = new Stack<object>();
	
	public bool IsEmpty
	{
		get { return values.Count == 0; }
	}
	
	void Awake()
	{
		DontDestroyOnLoad( this );
	}
	
	public void Push( object value )
	{
		values.Push( value );
	}
	
	public object Pop()
	{
		return values.Pop();
	}
}
