// Stand-in for the publisher's ad and promotion kit (gameConfigs, GameConfigs2015, WebViewTest). No ad
// network or web view is reached: each call prints the page it would show.
using UnityEngine;

public class gameConfigs : MonoBehaviour {
	// The kit's own object, there for the whole run.
	public static gameConfigs mee = new gameConfigs();
	public static string INGAME_page = "INGAME";
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE";

	public void runActions(string page) { print("ads: page " + page); }
	public static void moreGames() { print("ads: more games"); }
}

public class GameConfigs2015 {
	public static void shareNew() { MonoBehaviour.print("ads: share"); }
}

public class WebViewTest {
	// No web view opens here.
	public static bool ismoreGamesShowing;
}
