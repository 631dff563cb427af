/*
 * Turns mouse or touch presses into swipes for PlayerScript. A press in the Start state starts the
 * game. While Playing, a press records where it began and the release classifies the drag.
 */
using UnityEngine;

public class SwipeControl : MonoBehaviour 
{
	float touchStartingTime;
	float touchEndingTime;

	Vector2 touchStartingPos;
	Vector2 touchEndingPos;

	public float maxTimeToConsiderSwipe = 1.0f;
	public float minDistanceToConsiderSwipe = .5f;

	void Start () 
	{
	}

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			OnMouseDown1();
		}
		else if(Input.GetMouseButtonUp(0))
		{
			OnMouseUp1();
		}
	}

	void OnMouseDown1()
	{
		if(Game.gameState == Game.GameState.Start)
		{
			GameManager.instance.StartGame();
		}
		
		// After StartGame, the same press is recorded only if the state is now Playing.
		if(Game.gameState != Game.GameState.Playing)
		{
			return;
		}
		
		touchStartingTime = Time.time;
		touchStartingPos = Input.mousePosition;
	}
	
	void OnMouseUp1()
	{
		if(Game.gameState != Game.GameState.Playing)
		{
			return;
		}
		
		touchEndingPos = Input.mousePosition;
		touchEndingTime = Time.time;

		// A drag shorter than 20 pixels counts as a tap and is ignored.
		if(Vector2.Distance(touchStartingPos, touchEndingPos) < 20)
		{
			return;
		}

		Vector2 distanceTravelledInSwipe = touchEndingPos - touchStartingPos;

		// The angle to the left vector runs 0 to 180 and has no sign. Below 45 is left, 135 and
		// above is right, and between is up or down by the y change. A drag of (0,100) gives 90
		// and Up; (-100,-30) gives about 16.7 and Left.
		float angle = Vector2.Angle(distanceTravelledInSwipe, -Vector2.right);

		if(touchEndingPos.y > touchStartingPos.y)
		{
			if(angle >= 0f && angle < 45f)
			{
				Swiped(SwipeDirection.Left);
			}
			else if(angle >= 45f && angle < 135 )
			{
				Swiped(SwipeDirection.Up);
			}
			else if(angle >= 135f && angle <= 180f)
			{
				Swiped(SwipeDirection.Right);
			}
		}
		else
		{
			if(angle >= 0f && angle < 45f)
			{
				Swiped(SwipeDirection.Left);
			}
			else if(angle >= 45f && angle < 135 )
			{
				Swiped(SwipeDirection.Down);
			}
			else if(angle >= 135f && angle <= 180f)
			{
				Swiped(SwipeDirection.Right);
			}
		}
	}
	
	void Swiped(SwipeDirection swipedDirection)
	{
		if(swipedDirection == SwipeDirection.Up)
		{
			PlayerScript.instance.UpSwiped();
		}
		else if(swipedDirection == SwipeDirection.Right)
		{
			PlayerScript.instance.RightSwiped();
		}
		else if(swipedDirection == SwipeDirection.Left)
		{
			PlayerScript.instance.LeftSwiped();
		}
		else if(swipedDirection == SwipeDirection.Down)
		{
			PlayerScript.instance.DownSwiped();
		}
	}
}
