/// <summary>
/// Chooses the sharing panel's prompt; the tests check a distinct prompt for each.
/// </summary>
public enum FacebookLocation
{
    OncePerRun,
    TournamentBegin,
    TournamentEnd
}
