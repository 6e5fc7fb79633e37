using UnityEngine;

public class ShineRotate : MonoBehaviour {
	public Transform trSprite1;	// the sprite to rotate in one direcion
	public Transform trSprite2;	// the sprite to rotate in the other direction
	public float rotateSpeed = 1f;	// rotating speed
	private Vector3 rotateLeft;
	private Vector3 rotateRight;
	
	private void OnBecameVisible() { 
		// on object become visible - enable update - save some cpu cycles
        enabled = true; 
    } 

    private void OnBecameInvisible() { 
		// on object become invisible - disable update - save some cpu cycles
        enabled = false; 
    } 
	
	// Update is called once per frame
	void Update () {
		
		trSprite1.Rotate(Vector3.forward * Time.deltaTime * rotateSpeed);
		trSprite2.Rotate(Vector3.back * Time.deltaTime * rotateSpeed);
	}
}
