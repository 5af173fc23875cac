public class BHLevelData
{
    // The number of moves the current level allows.
    public static int LimitAmount;
}
