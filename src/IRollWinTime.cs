/// <summary>
/// Returns a float rolling duration for a win amount, normal or jackpot.
/// </summary>
public interface IRollWinTime
{
    float getRollingTimeByWinAmount(double winAmount);
    float getJPRollingTimeByWinAmount(double winAmount);
}
