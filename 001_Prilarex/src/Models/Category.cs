namespace Prilarex.Models
{
    /// <summary>
    /// The category of a Pie.
    /// </summary>
    public class Category
    {
    }
}
