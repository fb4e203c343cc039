/// <summary>
/// The store addresses that the game opens: this game's page (rate us, share) and its maker's page
/// (more games). The ids are placeholders, to be set to the published ones.
/// </summary>
public static class links {
	public static string rate_us_link = "https://play.google.com/store/apps/details?id=com.company.game";
	public static string more_games_link = "https://play.google.com/store/apps/developer?id=company";
}
