/*
 * Moves the object in a circle of radius Distance around its starting local position at Speed
 * degrees per second, and steps its texture through AnimTextures every TimeBetweenFrames seconds.
 */
using UnityEngine;

public class AvatarFalling : MonoBehaviour
{
	public float TimeBetweenFrames = 15f;
	public float Speed = 150f;
	public float Distance = 50f;
	
	private float angle;
	private Vector3 position;
	private float time;
	private Vector3 offset = Vector3.zero;
	
	private Material material;
	
	private int textureId;
	public Texture2D[] AnimTextures;
	
	// Use this for initialization
	void Start ()
	{
		// The circle's centre is captured once, and every Update overwrites localPosition from it.
		position = transform.localPosition;
		material = renderer.material;
	}
	
	// Update is called once per frame
	void Update ()
	{
		time += Time.deltaTime;
		
		if(time >= TimeBetweenFrames)
		{
			time -= TimeBetweenFrames;
			
			textureId++;
			
			if(textureId >= AnimTextures.Length)
			{
				textureId = 0;
			}
			
			material.mainTexture = AnimTextures[textureId];
		}
		
		angle += Speed * Time.deltaTime;
		
		if(angle > 360)
		{
			angle = 0;
		}
		
		// At angle 90 with Distance 50 the offset is (0, 50); z is never changed.
		offset.x = Distance * Mathf.Cos(angle * Mathf.Deg2Rad);
		offset.y = Distance * Mathf.Sin(angle * Mathf.Deg2Rad);
		
		transform.localPosition = position + offset;
	}
}
