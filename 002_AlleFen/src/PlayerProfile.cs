/*
 * Reads and writes the new-player guide state kept in PlayerPrefs.
 */
using UnityEngine;

public static class PlayerProfile {
	// 0 - Complete, 1 - In the Course
	public static int newPlayerGuide {
		get {
			// When config disables the guide, the guide reports as complete without reading prefs.
			if( MainConfig.newPlayerGuideDisabled ) {
				return 0;
			}
			return LocalPrefManager.GetIntValue( "NewPlayerGuide", 1 );
		}
		set {
			LocalPrefManager.SetIntValue( "NewPlayerGuide", value );
		}
	}
}
