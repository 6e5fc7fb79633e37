/*
 * Each frame, looks for any collider on layermask within 0.31 units of this object and stores it
 * in hitS.
 */
using UnityEngine;

public class ColliderTest : MonoBehaviour {
	
	Collider2D hitS;
	
	public LayerMask layermask;
	
	void OnTriggerEnter2D(Collider2D other) {
		if( other == null) {
			return;	
		}
	}
	
	void Update() {
		hitS = Physics2D.OverlapCircle(transform.position, .31f, layermask);
        if (hitS != null && hitS.gameObject != this)
        {
		}
	}

}
