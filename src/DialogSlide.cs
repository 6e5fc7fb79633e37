using UnityEngine;

public class DialogSlide : MonoBehaviour {
	public GameObject goObjToMove;	// game object we want to move
	public Vector3 startPos;	// from
	public Vector3 endPos;		// to
	public GameObject goMsgReceiver;	
	public GameObject goBackground;		// the object that disappears in background, should contain a SpriteRenderer
	public float slidingSpeed = 30f;
	public float speedSlowing = 0.5f;	// every slide over/under smooth down the speed by this amount
	public float overAmount = 0.4f;
	public float stepDecrease = 0.1f;
	public AudioClip slideAudio;
	public bool disableObjAfterSlideOut = true;
	public bool sendSlideOutMsg = true;
	public float backgroundAlpha = 1f;
	public float backgroundFadingSpeed = 2f;
	public string slideName = "DialogSlide";
	private bool slidingIn;	
	private bool slidingOut;	
	private int direction;
	private Vector3 curPos;
	private Vector3 moveDirection;
	private Vector3 target;
	private float iterate;
	private Vector3 targetPos;
	private bool bDown;
	private float currentSpeed;
	private bool bgFadingIn;
	private bool bgFadingOut;
	private SpriteRenderer srBackground;
	private Color bgColor;
	
	// pub ************************************************
	public void SlideIn()
	{
		if(IsCurrentlySliding())
		{
			AudioManager.Instance.PlayClip(slideAudio);
			return;
		}
		
		CheckDirection();
		
		bgFadingOut = false;
		goObjToMove.transform.localPosition = startPos;
		iterate = overAmount;
		bDown = true;
		slidingIn = true;
		NewTargetPos(endPos);
		currentSpeed = slidingSpeed;
		if(goBackground != null)
		{
			srBackground = goBackground.GetComponent<SpriteRenderer>();
			bgColor = srBackground.color;
			bgColor.a = 0;
			srBackground.color = bgColor;
			bgFadingIn = true;
		}
		else
		{
			bgFadingIn = false;
		}
		AudioManager.Instance.PlayClip(slideAudio);
	}
	
	public void SlideOut()
	{
		if(IsCurrentlySliding())
		{
			AudioManager.Instance.PlayClip(slideAudio);
			return;
		}
		
		CheckDirection();
		
		bgFadingIn = false;
		
		currentSpeed = slidingSpeed * speedSlowing;
		iterate = overAmount;
		slidingOut = true;
		bDown = true;
		NewTargetPos(endPos);
		
		if(goBackground != null)
		{
			srBackground = goBackground.GetComponent<SpriteRenderer>();
			bgFadingOut = true;
		}
		else
		{
			bgFadingOut = false;
		}
		AudioManager.Instance.PlayClip(slideAudio);
	}
	
	// priv *********************************************
	
	// return false for valid stop on no next iteration
	private bool NewTargetPos(Vector3 tPos)
	{
		if(iterate <= 0)
		{
			return false;
		}
		targetPos = tPos;
		
		if(direction == 1)
		{
			if(bDown)
			{
				targetPos.y -= iterate;
			}
			else
			{
				targetPos.y += iterate;
			}
			
		}
		else if(direction == 2)
		{
			if(bDown)
			{
				targetPos.x += iterate;
			}
			else
			{
				targetPos.x -= iterate;
			}
		}
		
		moveDirection = targetPos - goObjToMove.transform.localPosition;
		
		moveDirection.z = 0;
		moveDirection.Normalize();
		
		return true;
	}
	
	void Update () {
		if(bgFadingIn)
		{
			bgColor = srBackground.color;
			if(bgColor.a < backgroundAlpha)
			{
				bgColor.a = Mathf.Lerp(bgColor.a, 1f, Time.deltaTime * backgroundFadingSpeed);
				srBackground.color = bgColor;
			}
			else
			{
				bgColor.a = backgroundAlpha;
				srBackground.color = bgColor;
				bgFadingIn = false;
			}
		}
		if(bgFadingOut)
		{
			bgColor = srBackground.color;
			if(bgColor.a > 0.05f)
			{
				bgColor.a = Mathf.Lerp(bgColor.a, 0f, Time.deltaTime * backgroundFadingSpeed);
				srBackground.color = bgColor;
			}
			else
			{
				bgFadingOut = false;
				if(goMsgReceiver != null)
				{
					goMsgReceiver.SendMessage("OnSlidingOutEnd", gameObject, SendMessageOptions.DontRequireReceiver);
					if(!slidingOut && disableObjAfterSlideOut)
					{
						gameObject.SetActive(false);
					}
				}
				else
				{
					if(!slidingOut && disableObjAfterSlideOut)
					{
						gameObject.SetActive(false);
					}
				}
			}
		}
		
		if(slidingIn)
		{
			curPos = goObjToMove.transform.localPosition;
			target = moveDirection * currentSpeed + curPos;
			goObjToMove.transform.localPosition = Vector3.Lerp(curPos, target, Time.deltaTime);
			if(bDown)
			{
				if(direction == 1 && goObjToMove.transform.localPosition.y <= targetPos.y)
				{
					iterate -= stepDecrease;
					
					currentSpeed = currentSpeed * speedSlowing;
					bDown = false;
					if(!NewTargetPos(endPos))
					{
						slidingIn	= false;
					}
				}
				else if(direction == 2 && goObjToMove.transform.localPosition.x >= targetPos.x)
				{
					iterate -= stepDecrease;
					
					currentSpeed = currentSpeed * speedSlowing;
					bDown = false;
					if(!NewTargetPos(endPos))
					{
						slidingIn	= false;
					}
				}
			}
			else
			{
				// go up
				if(direction == 1 && goObjToMove.transform.localPosition.y >= targetPos.y)
				{
					iterate -= stepDecrease;
					
					currentSpeed = currentSpeed * speedSlowing;
					bDown = true;
					if(!NewTargetPos(endPos))
					{
						slidingIn	= false;
					}
				}
				else if(direction == 2 && goObjToMove.transform.localPosition.x <= targetPos.x)
				{
					iterate -= stepDecrease;			
					currentSpeed = currentSpeed * speedSlowing;
					bDown = true;
					if(!NewTargetPos(endPos))
					{
						slidingIn	= false;
					}
				}
			}
		}
		else if(slidingOut)
		{
			curPos = goObjToMove.transform.localPosition;
			target = moveDirection * currentSpeed + curPos;
			goObjToMove.transform.localPosition = Vector3.Lerp(curPos, target, Time.deltaTime);
			if(bDown)
			{
				// go down
				if(direction == 1 && goObjToMove.transform.localPosition.y <= targetPos.y)
				{
					iterate = 0.1f;
					bDown = false;
					currentSpeed = slidingSpeed;
					NewTargetPos(startPos);
				}
				else if(direction == 2 && goObjToMove.transform.localPosition.x >= targetPos.x)
				{
					iterate = 0.1f;
					bDown = false;
					currentSpeed = slidingSpeed;
					NewTargetPos(startPos);
				}
			}
			else
			{
				// go up
				if(direction == 1 && goObjToMove.transform.localPosition.y >= targetPos.y)
				{
					slidingOut = false;
					if(sendSlideOutMsg && (!bgFadingOut && goMsgReceiver != null))
					{
						goMsgReceiver.SendMessage("OnSlidingOutEnd", gameObject, SendMessageOptions.DontRequireReceiver);
					}
					
					if(disableObjAfterSlideOut && !bgFadingOut)
					{
						gameObject.SetActive(false);
					}
				}
				else if(direction == 2 && goObjToMove.transform.localPosition.x <= targetPos.x)
				{
					slidingOut = false;
					if(sendSlideOutMsg && (!bgFadingOut && goMsgReceiver != null))
					{
						goMsgReceiver.SendMessage("OnSlidingOutEnd", gameObject, SendMessageOptions.DontRequireReceiver);
					}
					
					if(disableObjAfterSlideOut && !bgFadingOut)
					{
						gameObject.SetActive(false);
					}
				}
			}
		}
	}
	
	private bool IsCurrentlySliding()
	{
		if(slidingIn || slidingOut)
		{
			return true;
		}
		return false;
	}
	
	private void CheckDirection()
	{
		if(startPos.y != endPos.y)
		{
			direction = 1;
		}
		else if(startPos.x != endPos.x)
		{
			direction = 2;
		}
		else
		{
			direction = 0;
		}
	}
}
