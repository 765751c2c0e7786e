namespace Prilarex.Converters
{
    /// <summary>
    /// The large image of a product, on the same address as the small one.
    /// </summary>
    public class AddBaseUrlConverterImageBig : AddBaseUrlConverterImageSmall
    {
    }
}
