// The PlayerPrefs keys that more than one scene reads.
public class gameEnum {
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string NoAds = "NoAds";
}
