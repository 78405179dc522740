/// <summary>
/// Filled by ProductInfoManager from the four-line product answer of the billing side.
/// </summary>
public class ProductInfo
{
    public string Title;
    public string Description;
    public double PriceAmount;
    public string PriceWord;
}
