using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App;
using PayPalCheckoutSdk.Orders;
using Xunit;

public class PaymentTests
{
    public PaymentTests()
    {
        CheckoutService.Orders.Clear();
        CheckoutService.PayerApproves = false;
        CheckoutService.DeclinedCaptures = 0;
    }

    /// <summary>
    /// The constructor stores the dialog, a WPF element, in a field, and that store loads WPF even
    /// for null; so the view model is made without its constructor, the choice is shown as its field
    /// initializer would show it, and the e-mail address is given.
    /// </summary>
    private static PaymentViewModel Payment(string email = "payer@example.com", MembershipTypes membership = MembershipTypes.Monthly)
    {
        PaymentViewModel payment = (PaymentViewModel)RuntimeHelpers.GetUninitializedObject(typeof(PaymentViewModel));
        payment.IsUserChoiceVisible = true;
        payment.EmailAddress = email;
        payment.SelectedMembership = membership;
        return payment;
    }

    private static Task Until(INotifyPropertyChanged model, Func<bool> done)
    {
        TaskCompletionSource finished = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        model.PropertyChanged += (sender, e) =>
        {
            if (done())
                finished.TrySetResult();
        };
        if (done())
            finished.TrySetResult();
        return finished.Task.WaitAsync(TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void Paying_orders_the_membership_and_ends_unpaid_when_the_payer_never_approves()
    {
        PaymentViewModel payment = Payment();

        payment.PayNowCommand.Execute(null);

        Assert.Equal("payer@example.com", CheckoutService.Orders.Single().Payer.Email);
        Assert.False(payment.IsUserChoiceVisible);
        Assert.False(payment.WaitingForPayment);
        Assert.False(payment.PaymentReceived);
        Assert.True(payment.PaymentError);
    }

    [Fact]
    public void An_invalid_email_address_stops_before_any_order()
    {
        // The signed-out user's session has no e-mail address.
        PaymentViewModel payment = Payment(ImageService.GetSession().Email);

        // The message box that tells of it is WPF, which cannot load here.
        Assert.Throws<FileNotFoundException>(() => payment.PayNowCommand.Execute(null));

        Assert.Empty(CheckoutService.Orders);
        Assert.True(payment.IsUserChoiceVisible);
        Assert.False(payment.WaitingForPayment);
    }

    [Theory]
    [InlineData(MembershipTypes.Monthly, "3.50")]
    [InlineData(MembershipTypes.Yearly, "5.00")]
    [InlineData(MembershipTypes.Lifetime, "15.00")]
    [InlineData(MembershipTypes.LifetimePlusMonthly, "15.00")]
    [InlineData(MembershipTypes.LifetimePlusYearly, "15.00")]
    public void Each_membership_is_ordered_at_its_price_as_one_item(MembershipTypes membership, string amount)
    {
        Payment(membership: membership).PayNowCommand.Execute(null);

        OrderRequest order = CheckoutService.Orders.Single();
        Assert.Equal("CAPTURE", order.CheckoutPaymentIntent);
        PurchaseUnitRequest unit = order.PurchaseUnits.Single();
        Assert.Equal(membership.ToString(), unit.Description);
        Assert.Equal(("USD", amount), (unit.AmountWithBreakdown.CurrencyCode, unit.AmountWithBreakdown.Value));
        Assert.Equal(("USD", amount), (unit.AmountWithBreakdown.AmountBreakdown.ItemTotal.CurrencyCode, unit.AmountWithBreakdown.AmountBreakdown.ItemTotal.Value));
        Item item = unit.Items.Single();
        Assert.Equal("1", item.Quantity);
        Assert.Equal(("USD", amount), (item.UnitAmount.CurrencyCode, item.UnitAmount.Value));
    }

    [Fact]
    public async Task Aborting_stops_the_polling_and_offers_the_choice_again()
    {
        CheckoutService.PayerApproves = true;
        CheckoutService.DeclinedCaptures = 2;
        PaymentViewModel payment = Payment();

        payment.PayNowCommand.Execute(null);
        Assert.True(payment.WaitingForPayment);
        payment.AbortPaymentCommand.Execute(null);
        await Until(payment, () => !payment.WaitingForPayment);

        Assert.Equal(1, CheckoutService.DeclinedCaptures);
        Assert.True(payment.IsUserChoiceVisible);
        Assert.False(payment.PaymentReceived);
        Assert.False(payment.PaymentError);
    }

    [Fact]
    public async Task A_declined_instrument_is_captured_again_until_the_payment_goes_through()
    {
        CheckoutService.PayerApproves = true;
        CheckoutService.DeclinedCaptures = 1;
        PaymentViewModel payment = Payment();

        payment.PayNowCommand.Execute(null);
        Assert.True(payment.WaitingForPayment);
        Assert.False(payment.PaymentError);
        await Until(payment, () => payment.PaymentReceived);

        Assert.Equal(0, CheckoutService.DeclinedCaptures);
        Assert.False(payment.WaitingForPayment);
        Assert.False(payment.PaymentError);
    }
}
