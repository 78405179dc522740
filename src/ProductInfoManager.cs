using System.Globalization;

public class ProductInfoManager
{
    private static ProductInfoManager instance = new ProductInfoManager();

    public static ProductInfoManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// The billing side answers title, description, price amount and price text, a line each, or null.
    /// </summary>
    public ProductInfo GetProduct(string payCode)
    {
        string info = PlatformUtil.Activity().Call<string>("getProductInfo", payCode);
        if (info == null)
        {
            return null;
        }
        string[] lines = info.Split('\n');
        ProductInfo product = new ProductInfo();
        product.Title = lines[0];
        product.Description = lines[1];
        product.PriceAmount = double.Parse(lines[2], CultureInfo.InvariantCulture);
        product.PriceWord = lines[3];
        return product;
    }
}
