using UnityEngine.Purchasing;

/// <summary>
/// One store pack: its product id, the name shown and logged, its price and its product type.
/// </summary>
public class Items
{
    public string itemId;
    public string itemName;
    public double itemValue;
    public ProductType itemtypes;
}
