using UnityEngine;

public class ButtonControlScript : MonoBehaviour {
	public string buttonTag;		// compare only to the objects with this tag, in the png texture we need unique tag for each button, to avoid crossover
	public LayerMask lMask;	// to which layer we will send the message, ussually the processor layer 
	public GameObject msgReceiver;	// the object to which we will send the message
	public bool playAudio = true;	// do we play audio on click
	public Vector3 pressScale = new Vector3(0.98f,0.98f,0.98f);	// scale on press
	public AudioClip clickAudio;
	private GameObject goS;
	private GameObject goE;
	private bool buttonHit;	// does we hit a button
	private Vector3 wp;	// touch start world position
	private Vector3 wpE;	// touch end world position
	private Vector2 sp = new Vector2(0,0);	// touch start position
	private Vector2 ep = new Vector2(0,0);	// touch end position
	private Collider2D hitS; // button hit start
	private Collider2D hitE; // button hit end
	private Vector2 touchStartPos;
	private Touch t;
	private int audioIndex;
	
	// Use this for initialization
	void Start () {
		audioIndex = AudioManager.AudioSX.Button;
	}
	
	// Update is called once per frame
	void Update () {
		// singletouch controll
        if (Input.touchCount == 1)
        {
			t = Input.GetTouch(0);
			// touch begin
            if (t.phase == TouchPhase.Began)
            {
				buttonHit = false;
				goS = null;
				touchStartPos = t.position;
				wp = Camera.main.ScreenToWorldPoint(touchStartPos); 
				sp.x = wp.x; sp.y = wp.y;
				
				hitS = Physics2D.OverlapPoint(sp, lMask);
		   		if( hitS != null) 
				{
					if(buttonTag != hitS.tag) return;
					goS = hitS.transform.gameObject;
					if(goS != null)
					{
						buttonHit = true;
						ButtonDown();
					}
		   		}
			}
			// touch end and drag support
			else if (  t.phase == TouchPhase.Ended && buttonHit == true)
			{
				buttonHit = false;
                wpE = Camera.main.ScreenToWorldPoint(t.position);
				ep.x = wpE.x; ep.y = wpE.y;
				hitE = Physics2D.OverlapPoint(ep, lMask);
		   		if( hitE ) 
				{
					goE = hitE.transform.gameObject;
					// execute only if drag did not go off this button
					if(goS == goE && goS != null)
					{
						ButtonUp();
			            
					}
					else
					{
						ResetButtonDown();
					}
		   		}
				else
				{
					ResetButtonDown();
				}
			}
			
        }
	}
	
	// Reset button on unfinished clicks
	private void ResetButtonDown()
	{
		if(goS != null)
		{
			goS.transform.localScale = Vector3.one;
			goS = null;
		}
	}
	
	private void ButtonDown()
	{
		if(goS != null)
		{
			goS.transform.localScale = pressScale;
		}
	}
	
	private void ButtonUp()
	{
		if(playAudio) { 
			if(clickAudio == null) {
				AudioManager.Instance.PlayClip(audioIndex);
			} else {
				AudioManager.Instance.PlayClip(clickAudio);
			}
		}
		
		if(msgReceiver != null)
		{
			msgReceiver.SendMessage("OnButtonPressed", goS.name, SendMessageOptions.DontRequireReceiver);
			
		}
		else if (transform.parent != null) 
		{
			// send to the parent i.e the host game object
			transform.parent.SendMessage("OnButtonPressed", goS.name, SendMessageOptions.DontRequireReceiver);
		}
        
		ResetButtonDown();
	}
}
