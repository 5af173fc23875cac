using UnityEngine;

namespace InitScriptName
{
    /// <summary>
    /// Keeps the player's lives and gems in PlayerPrefs and pays out the coin packs bought in the
    /// shop.
    /// </summary>
    public class BHInitScript : MonoBehaviour
    {
        public static BHInitScript Instance;

        // The coins of the pack being bought, paid out when the purchase succeeds.
        private int pendingCoins;

        void Awake()
        {
            Instance = this;
        }

        public void SpendLife(int count)
        {
            // A negative count gives lives back.
            int lifes = PlayerPrefs.GetInt("Lifes", 5) - count;
            PlayerPrefs.SetInt("Lifes", lifes < 0 ? 0 : lifes);
        }

        public void AddGems(int count)
        {
            PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems", 0) + count);
        }

        public void BuyProduct(int itemIndex)
        {
            // The pack's coins are the number its name starts with ("25 Coins"); Remove Ads has none.
            int.TryParse(CommonPluginConfig.l_Items[itemIndex].itemName.Split(' ')[0], out pendingCoins);
            CommonPluginClass.buyProduct(itemIndex);
        }

        public void PurchaseSucceded()
        {
            AddGems(pendingCoins);
            pendingCoins = 0;
        }
    }
}
