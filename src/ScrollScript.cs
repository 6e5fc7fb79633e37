/*
 * Scrolls the material's main texture offset at xspeed and yspeed per second; the Awake offsets
 * show only until the first Update overwrites them.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {

	public float xspeed;
	public float yspeed;
	
	public float xOffset = 0.0f;
	public float yOffset = 0.0f;

	private Vector2 v2;
	
	void	Awake()
	{
		v2 = new Vector2(xOffset, yOffset);
		renderer.material.mainTextureOffset = v2;
	}
	
	// Update is called once per frame
	void Update () {
		// At time 2.5 with xspeed 0.5 this gives 0.25; a negative speed gives a negative offset,
		// -0.25 for -0.5.
		v2.x = Time.time * xspeed % 1.0f;
		v2.y = Time.time * yspeed % 1.0f;
		renderer.material.mainTextureOffset = v2;
	}
}
