/// <summary>
/// The leaderboard window's data (buttonScript makes one with new and refreshes it). The rows
/// come from the online service, which is not part of this program, so there is nothing to fetch.
/// </summary>
public class Manager_Leaderboard {

	public void RefreshData()
	{
	}
}
