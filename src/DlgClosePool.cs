using UnityEngine;

public class DlgClosePool : MonoBehaviour {
	public GameObject[] goCloseCheckPool;	// dialogs that will be listed to close on esc press
	public GameObject goEscReceiver;	// cojmponent to recive messages on esc
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			for(int i=0;i<goCloseCheckPool.Length;i++)
			{
				if(goCloseCheckPool[i].activeSelf)	// find first active dialog 
				{
					DialogSlide dS = goCloseCheckPool[i].GetComponent<DialogSlide>();
					if(dS != null)
					{
						dS.SlideOut();
					}
					else
					{
						goCloseCheckPool[i].SetActive(false);
					}
					return;	// dialog closed, nothing else to notify
				}
			}
			
			if(goEscReceiver != null )
			{	// notify that we pressed escape no active dialog found
				goEscReceiver.SendMessage("OnEscapePressed", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
