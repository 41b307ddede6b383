/*
 * Swaps the renderer between ImageMaterial and SecondFrame every TimeBetweenFrames seconds.
 */
using UnityEngine;

public class TwoFramesAnimation : GUI3DObject
{
	public float TimeBetweenFrames = 1f;
	private float time;
	
 	public Material SecondFrame;
	private bool first = false;
	
	private void Start()
	{
		time = TimeBetweenFrames;	
	}

	private void Update()
	{
		time -= Time.deltaTime;
		
		if(time <= 0)
		{
			// Adding the interval instead of resetting keeps the average rate when a frame
			// overshoots.
			time += TimeBetweenFrames;
			
			// first starts false, so the first swap sets ImageMaterial and SecondFrame appears on
			// the second.
			if(first)
			{
				renderer.material = SecondFrame;
			}
			else
			{
				renderer.material = ImageMaterial;
			}
			
			first = !first;
		}
		
	}
}
