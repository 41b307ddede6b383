using UnityEngine;

/// <summary>
/// While CheckEvents is off, no interactive object under it takes pointer events.
/// </summary>
public class GUI3DManager : MonoBehaviour
{
	public bool CheckEvents = true;
}
