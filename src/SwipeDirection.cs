using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Four swipe directions with fixed integer values zero to three.
/// </summary>
public enum SwipeDirection
{
	Up = 0,
	Left = 1,
	Right = 2,
	Down = 3,
}
