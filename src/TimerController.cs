/*
 * Plays a drop-and-bounce animation on this object's RectTransform. StartMovementAnimation snaps
 * it to y 150. Update then moves it down, slowing as it goes, until it passes the bottom position,
 * and then up, speeding up, until it passes the top.
 */
using UnityEngine;
using UnityEngine.UI;


public class TimerController : WordBehaviour {

	static TimerController instance;
	bool mRunMovementAnimation;
	int mBottomPosition;
	int mTopPosition;
	bool mTopMovement;
	float mYPos;

	int mStartYPosition  = 150;
	float mSpeed = 675;

	static internal TimerController Instance{

		get{

			if(instance!=null){

				return instance;

			}

			instance = FindObjectOfType(typeof(TimerController))as TimerController;

			if(instance!=null){

				return instance;

			}

			GameObject container = new GameObject("TimerController");

			instance=container.AddComponent<TimerController>();

			return instance;
		}
	}

	public void StartMovementAnimation(int bottomPosition, int topPosition)
	{
		mSpeed = 675;
		mYPos = mStartYPosition;
		mTopMovement = false;
		mBottomPosition = bottomPosition;
		mTopPosition = topPosition;
		mRunMovementAnimation = true;
		RectTransform.anchoredPosition = new Vector2(RectTransform.anchoredPosition.x,mStartYPosition);
	}

	void Update()
	{
		if(mRunMovementAnimation)
		{
			// Within 10 units above the bottom, the speed is reset to 60 each frame; once below
			// the bottom, the direction flips to up and stays that way until the animation ends.
			if(!mTopMovement && mYPos < mBottomPosition + 10 )
			{
				mSpeed = 60;
			}
			if(!mTopMovement && mYPos < mBottomPosition )
			{
				mTopMovement = true;
			}
			if(mTopMovement)
			{
				// Each step reads the current y back from the RectTransform, and MoveTowards
				// changes the speed by 450 per second, capped at 100 per frame.
				mYPos = RectTransform.anchoredPosition.y + Time.deltaTime * mSpeed;
				RectTransform.anchoredPosition = new Vector2(RectTransform.anchoredPosition.x,mYPos);
				mSpeed = Mathf.MoveTowards(mSpeed, mSpeed + 100, Time.deltaTime * 450);
				if( mYPos > mTopPosition)
				{
					mRunMovementAnimation = false;
				}
			}
			else
			{
				mYPos = RectTransform.anchoredPosition.y - Time.deltaTime * mSpeed;
				RectTransform.anchoredPosition = new Vector2(RectTransform.anchoredPosition.x,mYPos);
				mSpeed = Mathf.MoveTowards(mSpeed, mSpeed - 100, Time.deltaTime * 450);
			}
		}
	}
}
