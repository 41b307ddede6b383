/*
 * Picks a random axis and a per-step angle between -MaxRotationSpeed and MaxRotationSpeed degrees
 * in Start, then applies that same rotation on every physics step.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
	public float MaxRotationSpeed = 10f;
	private Quaternion randomRot;
	// Use this for initialization
	void Start ()
	{
		randomRot = Quaternion.AngleAxis(Random.Range(-1.0f, 1.0f)*MaxRotationSpeed, new Vector3(Random.Range(-1.0f, 1.0f),Random.Range(-1.0f, 1.0f),Random.Range(-1.0f, 1.0f)));
	}
	
	void FixedUpdate ()
	{
		transform.rotation *= randomRot;
	}
}
