/*
 * Two display kinds of hero head, with fixed values 0 and 1.
 */
using UnityEngine;

public enum UI_HeroHead_Type
{
	Simple = 0,
	Normal = 1,
}
