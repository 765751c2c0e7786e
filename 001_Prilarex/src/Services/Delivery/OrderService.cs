/*
 * Declares OrderService, an empty class with no members or interface.
 */
namespace Prilarex.Services.Delivery
{
    public class OrderService
    {

    }
}
