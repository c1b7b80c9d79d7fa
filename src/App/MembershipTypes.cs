/*
 * The memberships the payment dialog offers; PaymentViewModel prices the order by the one chosen
 * and names it in the order's description.
 */
namespace App
{
    public enum MembershipTypes
    {
        Monthly,
        Yearly,
        Lifetime,
        LifetimePlusMonthly,
        LifetimePlusYearly,
    }
}
