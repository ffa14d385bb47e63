/// <summary>
/// The names stay lower case: PlayerData keeps the prices under "curBoosterPrice" plus the name.
/// </summary>
public enum BoosterType
{
    trash,
    stop,
    hammer
}
