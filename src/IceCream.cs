/*
 * Plays an eating loop while the ice cream is held and, on large drags over a collider, calls
 * CalcZoom.
 */
using UnityEngine;

public class IceCream : MonoBehaviour 
{
	public bool isPressed = false;
	public Transform iceCream;
	
	BestGame gs;
	bool soundPlayed = false;
		
	void Awake ()
	{
		iceCream = transform.GetChild(0).transform;
	}

	void Start ()
	{
		gs = BestGame.Instance;
	}

	void OnPress (bool pressing)
	{
		isPressed = pressing;
		
		// The sound flips on every call rather than following pressing, so the first event starts
		// it and the next stops it.
		if(soundPlayed == false)
		{
			soundPlayed = true;
			BestSoundPlayer.Instance.PlayLoopSound(gs.eatSound);
		}
		else if(soundPlayed == true)
		{
			soundPlayed = false;
			BestSoundPlayer.Instance.StopLoopSound();
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		if(isPressed)
		{
			Ray cameraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (cameraRay, 100) && delta.magnitude > 15) 
			{
				gs.CalcZoom ();
			}
			else 
			{
			}
		}
	}
}
