using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
public class CommonPluginConfig {

	// Heyzap Initialization publishers ID
	public static string publisherID = "YOUR_HEYZAP_PUBLISHER_ID"; //Your heyzap publisher ID to initialize the Heyzap ADS here

	/// <summary>
	/// ShareScript copies this value once, when its type is initialized, so later assignments here
	/// are not seen there.
	/// </summary>
	public static string iosUrl = string.Empty; // IOS Application ID to be used for sharing game


	/// <summary>
	/// Order matters: purchases are identified by list index, and index 3 is handled as Remove Ads.
	/// itemValue is what gets reported to analytics as the purchase value.
	/// </summary>
	public static List<Items> l_Items = new List<Items>{
		new Items{ itemId = "com.lannetix.bubbleshooterpack1", itemName = "25 Coins", itemValue =0.99,itemtypes= ProductType.Consumable},
    	new Items{itemId = "com.lannetix.bubbleshooterpack2", itemName = "65 Coins", itemValue =1.99,itemtypes= ProductType.Consumable},
    	new Items{itemId = "com.lannetix.bubbleshooterpack3", itemName = "150 Coins", itemValue =2.99,itemtypes= ProductType.Consumable},
		new Items{ itemId = "com.lannetix.bubbleshooterads", itemName = "Remove Ads", itemValue = 0.99, itemtypes= ProductType.Consumable}
	};

}
