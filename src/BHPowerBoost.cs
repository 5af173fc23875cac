/*
 * SpendBoost sets the BHBoostVariables flag for the boost passed in, not for boostType; any boost
 * other than extra counts as color.
 */
using UnityEngine;

public class BHPowerBoost : MonoBehaviour
{
    public BHBoostType boostType;

    public void SpendBoost(BHBoostType boost)
    {
        if (boost == BHBoostType.ExtraBallBoost)
        {
            BHBoostVariables.ExtraSwitchBallsBoost = true;
        }
        else
        {
            BHBoostVariables.ColorBallBoost = true;
        }
    }
}
