/*
 * Sets a fixed two-line string on the attached TextMesh at start.
 */
using UnityEngine;

public class TextMeshTest : MonoBehaviour {
	
	// Use this for initialization
	void	Start () {
		GetComponent<TextMesh>().text = "Hello world!\nMitä jäbä duunaa?";
	}
	
}
