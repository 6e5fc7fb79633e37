using UnityEngine;

public class NoteScript : MonoBehaviour {
	public float fadeInTime = 1.0f;		// seconds
	public float showTime = 3.0f;		// seconds
	public float fadeOutTime = 1.0f;	// seconds
	public float fadeMoveSpeed = 1.0f;	// additional moving speed for fading out
	public string noteText;
	public float startTime;
	public TextMesh text1;
	public TextMesh text2;
	private Color col1;		
	private Color col2;		
	private int state;		// 0 not in use, 1 fadein, 2 showing, 3 fading out, 4 moving out non generic
	private float stateTime;
	private Vector3 pos;
	
	public void Init()
	{
		text1 = GetComponent<TextMesh>();	// outline color
		text2 = transform.FindChild("Note").GetComponent<TextMesh>();	// text color
	}
	
	void OnEnable () {
		pos.x = 0;
		pos.y = Camera.main.transform.position.y; // center vertically
		pos.z = 0;
		transform.position = pos;
		
		col1 = text1.color;
		col1.a = 0;
		text1.color = col1;
		col2 = text2.color;
		col2.a = 0;
		text2.color = col2;
		stateTime = 0;
		
		state = 1;  // set fade in, there is no other state
	}
	
	void Update () {
		stateTime += Time.deltaTime;
		
		if(state == 1)
		{
			if(stateTime >= fadeInTime) // fade in ends
			{
				SetAlpha(1f);
				stateTime = 0;
				state ++; 
			}
			else  // lerp from 0 to 1
			{
				SetAlpha( stateTime/fadeInTime );				
			}
		}
		else if(state == 2)	// showing
		{
			if(stateTime >= showTime)
			{
				state ++;  // advance state no more updated for show time
				stateTime = 0;
			}
		}
		else if(state == 3)	// fade out
		{
			if(stateTime >= fadeOutTime)
			{
				state = 0;	// deactivate on end
				stateTime = 0;
				gameObject.SetActive(false);
			}
			else  // lerp from 1 to 0, we can use percentage here since we don't need absolute value
			{
				SetAlpha( 1f - stateTime/fadeOutTime );				
			}
		}
		else if(state == 4)	// fade out - action on dismiss
		{
			if(stateTime >= fadeOutTime)
			{
				state = 0;	// deactivate on end
				stateTime = 0;
				gameObject.SetActive(false);
			}
			else  // lerp from 1 to 0, we can use percentage here since we don't need absolute value
			{
				SetAlpha( 1f - stateTime/fadeOutTime );
				pos.y += fadeMoveSpeed * Time.deltaTime;
				transform.position = pos;	// sprite inside text should move to
			}
		}
	}
	
	private void SetAlpha(float a)
	{
		col1.a = a;
		text1.color = col1;
		col2.a = a;
		text2.color = col2;
	}
	
	public void SetText(string text)
	{
		if(text1 == null && text2 == null)
		{
			text1 = GetComponent<TextMesh>();
			text2 = transform.FindChild("Note").GetComponent<TextMesh>();
		}
		if(text1 != null && text2 != null)	// chek if objects that provide text renderer functionality are set
		{
			text1.text = text;	// outline color
			text2.text = text; // text color
		}
	}
	
	public void Dismiss()
	{
		if(state>0 && state<4)
		{	// dismiss only notes that are in nonfading objects
			state = 4; // start move and fade out
			stateTime = 0;
		}
	}
}
