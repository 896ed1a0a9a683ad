// Stand-in for the Prime31 Play Game Services plug-in: sign-in, leaderboards and achievements. No Google
// service is reached: sign-in succeeds on this machine and each call prints what the service would get.
using System;

public class PlayGameServices {
	internal static bool signedIn;

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate() {
		signedIn = true;
		Console.WriteLine("games: signed in");
	}

	public static void showLeaderboard(string leaderboardId) { Console.WriteLine("games: show leaderboard " + leaderboardId); }
	public static void showAchievements() { Console.WriteLine("games: show achievements"); }
	public static void submitScore(string leaderboardId, long score) { Console.WriteLine("games: submit score " + score + " to " + leaderboardId); }
	public static void unlockAchievement(string achievementId) { Console.WriteLine("games: unlock achievement " + achievementId); }
}
