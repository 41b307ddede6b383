/*
 * Wobbles the object. Each frame its starting local rotation is tilted by Ammount degrees about an
 * axis that turns around the XY plane at Speed degrees per second.
 */
using UnityEngine;

public class SmoothRotate : MonoBehaviour 
{
	public float Speed = 1f;
	public float Ammount = 1f;
	private Vector3 axis = Vector3.zero;
	private float angle;
	private Quaternion rotation;
	
	// Use this for initialization
	void Start () 
	{
		rotation = transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		angle += Speed * Time.deltaTime;
		if ( angle > 360f )
		{
			angle = 0f;
		}
		axis.x = Mathf.Cos( angle * Mathf.Deg2Rad );
		axis.y = Mathf.Sin( angle * Mathf.Deg2Rad );
		// The tilt is composed onto the stored start rotation rather than accumulated, so it does
		// not drift over time.
		transform.localRotation = rotation * Quaternion.AngleAxis( Ammount,axis );
	}
}
