/*
 * Scrolls goMoveGroup vertically by dragging the first touch, then lets it glide after release.
 * While dragging, the group moves by the finger's world-space change each frame. Releasing sets a
 * per-frame velocity that later frames apply and shrink until it falls below fStopThreashold. The
 * group's y is always held between topPosition, the lower limit, and bottomPosition.
 */
using UnityEngine;

public class VerticalSmoothScroll : MonoBehaviour {



	private Vector3 v3StartPos;
	private Vector3 v3LastPos;
	private Vector3 v3Delta;
	private Vector3 v3CurrentPos;
	
	private float fStartTime;
	
	private bool bTranslating = false;
	
	public	float	fResistanceFactor = 0.98f;
	public	float	fStopThreashold = 0.01f;
	
	public	GameObject	goMoveGroup;
	
	public	float	topPosition = -13.8f;
	public	float	bottomPosition = 0.0f;
	
	private	Touch	touch;
	private	Transform	tr;

	void Awake() {
		tr = goMoveGroup.transform;
	}

	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0)
		{
			touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began)
			{
				bTranslating = false;
				v3StartPos = Camera.main.ScreenToWorldPoint(touch.position);
				v3LastPos = v3StartPos;
				fStartTime = Time.time;
				v3Delta = Vector3.zero;
			}
			else 
			if (touch.phase == TouchPhase.Ended)
			{
				v3Delta = Camera.main.ScreenToWorldPoint(touch.position);
				v3Delta.x = 0;
				v3Delta.z = 0;
				// This is the average y speed over the whole touch, scaled to one frame: moving 2
				// units in 0.5 s with a 0.02 s frame gives 0.08 per frame.
				v3Delta.y = (v3Delta.y - v3StartPos.y)/(Time.time - fStartTime) * Time.deltaTime;
				bTranslating = true;
			}
			else 
			if (touch.phase == TouchPhase.Moved)
			{
				v3CurrentPos = Camera.main.ScreenToWorldPoint(touch.position);
				v3Delta.y = v3CurrentPos.y - v3LastPos.y;
				v3LastPos = v3CurrentPos;
				// A step past either limit snaps the group onto that limit instead of moving it.
				if (tr.position.y + v3Delta.y > bottomPosition)
				{
					v3CurrentPos = tr.position;
					v3CurrentPos.y = bottomPosition;
					tr.position = v3CurrentPos;
				}
				else 
				if (tr.position.y + v3Delta.y < topPosition)
				{
					v3CurrentPos = tr.position;
					v3CurrentPos.y = topPosition;
					tr.position = v3CurrentPos;
				}
				else
					tr.Translate(v3Delta);
			}
		}
		
		// Decelerate movement
		if (bTranslating)
		{
			if (tr.position.y + v3Delta.y > bottomPosition)
			{
				v3CurrentPos = tr.position;
				v3CurrentPos.y = bottomPosition;
				tr.position = v3CurrentPos;
				bTranslating = false;
				return;
			}
				
			if (tr.position.y + v3Delta.y < topPosition)
			{
				v3CurrentPos = tr.position;
				v3CurrentPos.y = topPosition;
				tr.position = v3CurrentPos;
				bTranslating = false;
				return;
			}
			
			tr.position += v3Delta;
			// Decay is per frame, not per second: 0.08 shrinks to about 0.053 after 20 frames at
			// 0.98, so the glide length depends on frame rate.
			v3Delta = v3Delta * fResistanceFactor;

			if (v3Delta.magnitude < fStopThreashold)
			{
				bTranslating = false;
			}
		}
	}
}
