using UnityEngine;

public class BounceButtonScript : MonoBehaviour {
	public LayerMask lMask;	// to which layer we will send the message, ussually the processor layer 
	public GameObject goMsgReceiver;	// the object to which we will send the message
	public GameObject goBounceObj;	// the object to play the bounce animation on e.g. text
	public float animSpeed = 0.4f;	// speed of the expand/shrink animation
	public float upSpeed = 1.0f;	// speed of the look at the object animation
	public Vector3 maxSize = new Vector3(1.0f,1.0f,1.0f);	// max scale
	public Vector3 minSize = new Vector3(0.98f,0.98f,1.0f);	// min scale - the default size
	public Vector3 downSize = new Vector3(0.7f,0.7f,1.0f);	// size on button press - our goal
	public Vector3 upSize = new Vector3(1.1f,1.1f,1.0f);	// scale when we lift our finger - we look at the object 
	public AudioClip pressAudioClip;
	public bool animateBtn = true;
	public bool buttonHit;
	private Vector3 wp;
	private Vector2 sp = new Vector2(0,0);
	private Collider2D hitS;
	private Touch t;
	private Vector3 currentScale;
	private bool goingUp;
	private bool xUp;
	private bool yUp;
	private Transform tr;
	
	// Use this for initialization
	void Start () {
		if(goBounceObj != null)
		{
			tr = goBounceObj.transform;
		}
		else
		{
			tr = transform;
		}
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

				wp = Camera.main.ScreenToWorldPoint(t.position);
				sp.x = wp.x; sp.y = wp.y;
				hitS = Physics2D.OverlapPoint(sp, lMask);
		   		if( hitS != null && hitS.gameObject == gameObject && hitS.tag != "BtnBlocker") 
				{
					ButtonDown();
		   		}
			}
			// touch end and drag support
			else if (  t.phase == TouchPhase.Ended && buttonHit == true)
			{
                wp = Camera.main.ScreenToWorldPoint(t.position);
				sp.x = wp.x; sp.y = wp.y;
				hitS = Physics2D.OverlapPoint(sp, lMask);
		   		if( hitS != null && hitS.gameObject == gameObject) 
				{
					// play audio
			        AudioManager.Instance.PlayClip(pressAudioClip);
					
					if (goMsgReceiver != null)
					{
						goMsgReceiver.SendMessage("OnButtonPressed", gameObject.name, SendMessageOptions.DontRequireReceiver);
					}
		   		}
				ButtonUp();
			}
			
        }
		
		// Button animation
		if(goingUp)
		{
			currentScale = tr.localScale;
			
			if(currentScale.y < upSize.y)
			{
				currentScale.y += upSpeed * Time.deltaTime;
			}
			if(currentScale.x < upSize.x)
			{
				currentScale.x += upSpeed * Time.deltaTime;
			}
			
			if(currentScale.y >= upSize.y && currentScale.x >= upSize.x)
			{
				goingUp = false;
				xUp = false;
				yUp = false;
			}
			
			tr.localScale = currentScale;
		}
		else if(!buttonHit) 
		{
			currentScale = tr.localScale;
			
			if(xUp)
			{
				if(currentScale.x <= maxSize.x)
					currentScale.x += animSpeed * Time.deltaTime;
				else 
					xUp = false;
			}
			else
			{
				if(currentScale.x > minSize.x)
					currentScale.x -= animSpeed * Time.deltaTime;
				else 
					xUp = true;
			}
			
			if(yUp)
			{
				if(currentScale.y <= maxSize.y)
					currentScale.y += animSpeed * Time.deltaTime;
				else 
					yUp = false;
			}
			else
			{
				if(currentScale.y > minSize.y)
					currentScale.y -= animSpeed * Time.deltaTime;
				else 
					yUp = true;
			}
			
			tr.localScale = currentScale;
		}
	}
	
	private void ButtonDown()
	{
		tr.localScale = downSize;
		buttonHit = true;
		goingUp = false;
	}
	
	private void ButtonUp()
	{
		buttonHit = false;
		goingUp = true;
	}
}
