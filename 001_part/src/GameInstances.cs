/// <summary>
/// What one scene hands to the next: the country page chosen, and the scene a store visit came
/// from.
/// </summary>
public class GameInstances {

	public static GameInstances instance = new GameInstances();

	public int selectedCountry;
	public string comingFrom;
}
