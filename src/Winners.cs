/// <summary>
/// Holds the player's tournament place and score that the results post reports.
/// </summary>
public static class Winners
{
    public static int myPlace;
    public static int myScore;
}
