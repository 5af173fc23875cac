/// <summary>
/// Names the two boosts; their values 0 and 1 index BHPurchasedMenu.boostSprites.
/// </summary>
public enum BHBoostType
{
    ExtraBallBoost,
    ColorBallBoost
}
