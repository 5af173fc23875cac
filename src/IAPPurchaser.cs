/*
 * Sets up Unity IAP with the product ids listed in CommonPluginConfig.l_Items and acts as its
 * store listener. OnInitialized stores the controller and extension provider in static fields, and
 * each purchase or restore checks them first. A purchase starts in OnPurchase by list index and
 * ends in ProcessPurchase or OnPurchaseFailed. Those map the product back to its index and report
 * through FirebaseAnalyticsManager and CommonPluginClass. Awake and Start both skip their work
 * when the FULLVERSION preference is above zero.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPPurchaser : MonoBehaviour, IStoreListener
{
    public static IAPPurchaser m_Purchaser;
    /// <summary>
    /// Static, so the store connection outlives scene changes, and later instances skip
    /// initialization in Start.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    void Awake()
    {
        int numberOfADsRemoved = PlayerPrefs.GetInt("FULLVERSION",0);
        if (numberOfADsRemoved <= 0 &&  m_Purchaser == null)
        {
            m_Purchaser = this;
        }
        else
        {
            
        }
    }

    void Start()
    {
        int numberOfADsRemoved = PlayerPrefs.GetInt("FULLVERSION",0);
        if(numberOfADsRemoved <= 0 && m_StoreController == null){
            InitializePurchasing();
        }
    }

    public void InitializePurchasing() 
    {
        if (IsInitialized())
        {
            return;
        }
   
        // Each entry's itemId and itemtypes are registered; initialization is asynchronous and
        // reports back through OnInitialized or OnInitializeFailed.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        
        for (int i = 0; i < CommonPluginConfig.l_Items.Count; i++)
        {
            builder.AddProduct(CommonPluginConfig.l_Items[i].itemId,CommonPluginConfig.l_Items[i].itemtypes);
        }
		UnityPurchasing.Initialize (this, builder);
    }

    private static bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public static void OnPurchase(int itemIndex)
    {
        // itemIndex must lie within l_Items; it is passed along so a failure is reported for the
        // same item.
        string productId = CommonPluginConfig.l_Items[itemIndex].itemId;
        BuyProductID(productId, itemIndex);
    }

    static void BuyProductID(string productId, int itemIndex)
    {
        Debug.Log("Buy product id called");
        if (IsInitialized()) 
        {
            Product product = m_StoreController.products.WithID(productId);
           
            // Products the store does not know, or marks unavailable, go to onPurchaseFailed
            // instead.
            if (product != null && product.availableToPurchase) 
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id)); 
                
                // The result arrives later in ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }

            else 
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                CommonPluginClass.onPurchaseFailed(itemIndex);
            }
        }
        else 
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            CommonPluginClass.onPurchaseFailed(itemIndex);
        }
    }

    public void OnRestore()
    {
        RestorePurchases();
    }

    void RestorePurchases()
    {
        Debug.Log("Restore purchase called");
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            CommonPluginClass.onRestoreFailure("RestorePurchase initialization Failed");
            return;
        }

        // Restore runs only on iOS and macOS players, through the Apple extension; on other
        // platforms it is only logged and neither restore callback fires.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();
            
            // The callback's bool picks onRestoreSuccess or onRestoreFailure; both get the logged
            // message text.
            apple.RestoreTransactions((result) => {
                if(result){
                    string purchaseResult = "RestorePurchases continuing: " + result;
                    Debug.Log(purchaseResult); 
                    CommonPluginClass.onRestoreSuccess(purchaseResult);
                }
                else{
                    string purchaseResult = "RestorePurchases Failed: " + result;
                    Debug.Log(purchaseResult); 
                    CommonPluginClass.onRestoreFailure(purchaseResult);
                }
			});
        }
        
        else 
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) 
    {
        Debug.Log("OnInitialized: PASS");
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        
    }


    public void OnInitializeFailed(InitializationFailureReason error) {
        // Purchasing set-up has not succeeded.
        Debug.Log("Purchase InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Maps the product id back to its l_Items index to get the name and price for the analytics
    /// log, then hands the index to onPurchaseSuccess. Returning Complete tells the store the
    /// purchase was handled. Example: the fourth entry's id gives index 3, which CommonPluginClass
    /// treats as ad removal.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string prod_id = args.purchasedProduct.definition.id;
        string transaction_id = args.purchasedProduct.transactionID;
        int itemIndex = GetItemIndex(prod_id);
        string val =CommonPluginConfig.l_Items[itemIndex].itemName;
        double dollVal = CommonPluginConfig.l_Items[itemIndex].itemValue;
        Debug.Log("Product name : " + val + ", purchased successfully!");          
        FirebaseAnalyticsManager.AnalyticsLogTransaction(transaction_id,val,dollVal);
        CommonPluginClass.onPurchaseSuccess(itemIndex);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) 
    {
        // Looks the product up by storeSpecificId, while ProcessPurchase looks it up by
        // definition.id.
        int itemIndex = GetItemIndex(product.definition.storeSpecificId);
        string val =CommonPluginConfig.l_Items[itemIndex].itemName;
        string failureMessage = string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", val, failureReason);
        Debug.Log(failureMessage);
        CommonPluginClass.onPurchaseFailed(itemIndex);
    }

    /// <summary>
    /// Linear search of l_Items by exact id; returns the first match, or -1 when none matches.
    /// </summary>
    private int GetItemIndex(string productid)
    {
        int itemIndex = -1;
        for (int i = 0; i < CommonPluginConfig.l_Items.Count; i++)
        {
            if(CommonPluginConfig.l_Items[i].itemId == productid)
            {
                itemIndex = i;
                break;
            }
        }
        return itemIndex;
    }
}
