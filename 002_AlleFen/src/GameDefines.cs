/*
 * Holds a game-wide constant: the highest VIP level, which is 15.
 */
using UnityEngine;

public class GameDefines : MonoBehaviour {
	public static readonly int maxVipLevel = 15;
}
