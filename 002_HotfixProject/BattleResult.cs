/// <summary>
/// Battle outcomes as integers; Default at -1 stays apart from Lose, Win and Run.
/// </summary>
public enum BattleResult
{
    Default = -1,
    Lose = 0,
    Win = 1,
    Run = 2,
}
