using UnityEngine;

public class GSConfig {

	public const string LB_1 = "leaderboard_total_score";
	public const string ACH_LEVEL5 = "achievement_level_5";
	public const string ACH_LEVEL10 = "achievement_level_10";
	public const string ACH_LEVEL15 = "achievement_level_15";
	public const string ACH_LEVEL20 = "achievement_level_20";
	public const string ACH_LEVEL25 = "achievement_level_25";

	/// <summary>
	/// Each fifth story level passed earns an achievement: LevelsUnlocked is one past the highest level
	/// passed. Nothing is sent while signed out.
	/// </summary>
	public static void checkAchievments(){
		if(!PlayGameServices.isSignedIn())
			return;
		string[] achievements = {ACH_LEVEL5, ACH_LEVEL10, ACH_LEVEL15, ACH_LEVEL20, ACH_LEVEL25};
		for(int i=0;i<achievements.Length;i++){
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > (i+1)*5)
				PlayGameServices.unlockAchievement(achievements[i]);
		}
	}
}
