/// <summary>
/// Hero table: names and coin prices share their index with User.user.hero, and the first hero
/// costs nothing.
/// </summary>
public static class Master
{
	public static readonly string[] heroNames = new string[]{ "Man", "Cat", "Dog" };
	public static readonly int[] heroPrices = new int[]{ 0, 100, 100 };
}
