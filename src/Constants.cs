/// <summary>
/// Holds shared values read across the game: scene names, PlayerPrefs keys, tags, outside links,
/// the countdown labels and the time scale used while paused.
/// </summary>
public static class Constants
{
	public static string[] carName = {"Lada_priora_s_1", "Lada_priora_h_1", "Lada_priora_k_1"};
	/// <summary>
	/// Countdown shows these labels one per second, in order, and starts the race after the last
	/// one.
	/// </summary>
	public static string[] countdownValue = { "3", "2", "1", "GO" };

	public static string FB_LINK = "https://www.facebook.com/CalbetorGames/";
	public static string VK_LINK = "https://vk.com/calbetor_games";
	public static string RATE_LINK = "https://play.google.com/store/apps/details?id=com.CalbetorGames.CrownVictoria";
	public static string ACC_LINK_GP = "https://play.google.com/store/apps/developer?id=Calbetor%20Games";
	public static string ACC_LINK_IOS = "https://itunes.apple.com/us/developer/pavel-selderex/id1062287619";
	public static string ACC_LINK_AM = "https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calbetor%20Games&node=2350149011";

	/// <summary>
	/// These names go to Application.LoadLevel, so each must match a scene name in the build.
	/// </summary>
	public static string INIT_SCENE = "init";
	public static string MENU_SCENE = "menu2";
	public static string GAME_SCENE = "freeRide2";
	public static string GARAGE_SCENE = "garage";
	public static string LOAD_SCENE = "loading";

	/// <summary>
	/// These are PlayerPrefs keys, and renaming one leaves values saved under the old key unread.
	/// </summary>
	public static string SELECTED_CAR_PREF = "SelectedCarIndex";
	public static string SCENE_TO_LOAD_PREF = "Level";
	public static string MONEY_PREF = "money";
	public static string OPEN_CAR_PREF = "CarOpen";
	public static string VERSION_CODE_PREF = "VersionCode";
	public static string INSTALLED_PARTS_PREF = "InstalledParts";
	public static string LOCKED_PARTS_PREF = "LockedParts";
	public static string CAR_COLOR_PREF = "CarColor";
	public static string CAR_DAMAGE_PREF = "CarDamage";
	public static string CAR_RIMS_PREF = "CarRims";

	/// <summary>
	/// These are compared with gameObject.tag, so they must match tags defined in the project.
	/// </summary>
	public static string PLAYER_TAG = "Player";
	public static string MAIN_TAG = "MAIN";

	/// <summary>
	/// GameController sets this as Time.timeScale while paused in place of zero.
	/// </summary>
	public static float FREEZE_TIME = 0.000000001f;

	public static string  adsOffCode = "ADS_OFF_CODE_PLACEHOLDER";
}
