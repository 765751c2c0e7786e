/*
 * Identifies the app's menu destinations; the values are implicit, running 0 for Encarts to 14 for
 * Register.
 */
namespace Prilarex.Enumerations
{
    public enum MenuItemType
    {
        Encarts,
        Request,
        MainPage,
        Clubs,
        Fidelity,
        Card,
        DiscountCoupons,
        OfferDay,
        ShopList,
        Markets,
        Profile,
        Notifications,
        policy,
        Help,
        Register
    }
}
