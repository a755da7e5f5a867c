using UnityEngine;

/// <summary>
/// The shop zone's swipe menu. The swipe position runs from 0 (the first item) up to
/// n_DistanceRangeForInfiniteButtons.
/// </summary>
public class CustomScript_ScrollSwipeMenu : MonoBehaviour
{
	public int n_DistanceRangeForInfiniteButtons;
	public float f_SwipePosition;

	public void Reset()
	{
		f_SwipePosition = 0f;
	}
}
