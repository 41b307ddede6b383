/*
 * Moves the object around a circle of radius Distance in the XY plane, centred on its start
 * position, at Speed degrees per second. Z stays fixed.
 */
using UnityEngine;

public class SmoothRandomMovement : MonoBehaviour 
{
	public 	float Speed = 1f;
	public	float Distance = 1f;

	private Vector3 offset = Vector3.zero;
	private float angle;
	private Vector3 position;
	
	void Start()
	{
		position = transform.position;
	}
	
	void Update () 
	{
		angle += Speed * Time.deltaTime;
		// Example: Speed 90 completes a circle every 4 seconds. Resetting to 0 drops any overshoot
		// past 360.
		if ( angle > 360f )
		{
			angle = 0f;
		}
		
		offset.x = Distance * Mathf.Cos( angle * Mathf.Deg2Rad );
		offset.y = Distance * Mathf.Sin( angle * Mathf.Deg2Rad );
		transform.position = position + offset;
	}
}
