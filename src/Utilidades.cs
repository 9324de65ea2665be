/// <summary>
/// Holds string constants shared across the game: store and more-games links, platform game and ad
/// identifiers, a prefix string, share text, and the labels for score, record and round results.
/// Score and record labels end with a separator so numbers can be appended directly, as
/// GameController and UIController do.
/// </summary>
public class Utilidades
{
	public const string googleURL = "https://play.google.com/store/apps/details?id=com.calridor.triviabenten";
	public const string appleURL = "https://itunes.apple.com/us/app/the-hardest-quiz/id1140552868";
	
	public const string androidGameID = "YOUR_ANDROID_GAME_ID";
	public const string appleGameID = "YOUR_APPLE_GAME_ID";

	public const string googleMoreGamesUrl = "https://play.google.com/store/apps/details?id=com.veldeno.thehardestquiz";
	public const string appleMoreGamesUrl = "https://itunes.apple.com/us/developer/peldador-chavesta";	

	public const string prefix = "tbt_";

	public const string admobBannerIDAndroid = "YOUR_ADMOB_BANNER_ID_ANDROID";
	public const string admobBannerIDApple = "YOUR_ADMOB_BANNER_ID_APPLE";

	public const string shareText = "Can you help me with this question?";
	public const string shareSubject = "Trivias For * Series";

	public const string record = "RECORD : ";
	public const string score = "SCORE : ";
	
	public const string wrong = "WRONG";
	public const string correct = "CORRECT";
	public const string timeUp = "TIME'S UP";
}
