using UnityEngine;

/// <summary>
/// Null-safe setters for widgets that may be missing from a view.
/// </summary>
public static class GetSetUtils
{
	public static void LabelText (UILabel label, string text)
	{
		if (label != null) {
			label.text = text;
		}
	}

	public static void SpriteName (UISprite sprite, string spriteName)
	{
		if (sprite != null) {
			sprite.spriteName = spriteName;
		}
	}
}
