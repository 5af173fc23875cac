using UnityEngine;
using UnityEngine.UI;

public class BHPurchasedMenu : MonoBehaviour
{
    public Image icon;
    // One sprite per BHBoostType, in its order.
    public Sprite[] boostSprites;

    public void SetIconSprite(BHBoostType boostType)
    {
        icon.sprite = boostSprites[(int)boostType];
    }
}
