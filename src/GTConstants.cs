/*
 * Holds PlayerPrefs keys, tag names and scene names shared across the game, and turns the stored
 * mute flags into on/off answers for sound and music.
 */
using UnityEngine;

public class GTConstants
{

	 public static string kKEYISMUSICMUTE = "kKEYISMUSICMUTE";
    public static string kKEYISSOUNDMUTE = "kKEYISSOUNDMUTE";
    public static string kKEYMaxUnlockedLvl = "kKEYMaxUnlockedLvl";
    public static string kTagDestination="Destination";
    public static string kTagPlayer="Player";
    public static string kTagDoor="Door";

	
	public class SceneNames
    {
        public static string SPLASH = "Splash";
        public static string MENUS = "Menus";
        public static string GAMEPLAY = "Gameplay";
    }

    public static bool IsSoundOn()
    {
        // An unset key reads as 0, so sound counts as on until a nonzero mute value is saved.
        if (PlayerPrefs.GetInt(kKEYISSOUNDMUTE, 0) == 0)
        {
            return true;
        }
        return false;
    }

    public static bool IsMusicOn()
    {
        if (PlayerPrefs.GetInt(kKEYISMUSICMUTE, 0) == 0)
        {
            return true;
        }
        return false;
    }
}
