/*
 * View model for buying a membership through the PayPal SDK. PayNow validates the email, hides the
 * choice panel and starts ProcessPayment. ProcessPayment creates an order, which opens its
 * approval page in the browser, then retries capturing it until the capture succeeds, fails or is
 * aborted. The bindable properties raise change notifications only when their value changes, and
 * the waiting, received and error flags report progress to the view. AbortPayment only sets a flag
 * that the retry loop reads between attempts.
 */
using System;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using PayPalCheckoutSdk.Core;
using PayPalCheckoutSdk.Orders;
using PayPalHttp;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

internal sealed class PaymentViewModel : ViewModelBase
{
    private readonly App.LinkDialog newAccountWindow;

    /// <summary>
    /// Set by AbortPayment and cleared by ProcessPayment when it stops; it is read only after a
    /// declined capture attempt.
    /// </summary>
    private bool abortPayment;
    private App.MembershipTypes selectedMembership;
    private bool waitingForPayment;
    private bool paymentReceived;
    private bool paymentError;
    /// <summary>
    /// Prefilled from the current session's email when there is one, otherwise empty.
    /// </summary>
    private string emailAddress = ImageService.GetSession()?.Email ?? String.Empty;
    private bool isUserChoiceVisible = true;

    public PaymentViewModel(App.LinkDialog newAccountWindow)
    {
        this.newAccountWindow = newAccountWindow;
    }

    /// <summary>
    /// Each read of these properties builds a new command wrapping the handler, with null as the
    /// second argument.
    /// </summary>
    public RelayCommand PayNowCommand => new RelayCommand(this.PayNow, null);
    public RelayCommand AbortPaymentCommand => new RelayCommand(this.AbortPayment, null);

    public App.MembershipTypes SelectedMembership
    {
        get => this.selectedMembership;
        set
        {
            // Skipping equal values keeps OnPropertyChanged from firing when nothing changed; the
            // setters below follow the same pattern.
            if (value == this.selectedMembership)
                return;
            this.selectedMembership = value;
            OnPropertyChanged();
        }
    }

    public string EmailAddress
    {
        get => this.emailAddress;
        set
        {
            if (value == this.emailAddress)
                return;
            this.emailAddress = value;
            OnPropertyChanged();
        }
    }

    public bool IsUserChoiceVisible
    {
        get => this.isUserChoiceVisible;
        set
        {
            if (value == this.isUserChoiceVisible)
                return;
            this.isUserChoiceVisible = value;
            OnPropertyChanged();
        }
    }

    public bool WaitingForPayment
    {
        get => this.waitingForPayment;
        set
        {
            if (value == this.waitingForPayment)
                return;
            this.waitingForPayment = value;
            OnPropertyChanged();
        }
    }

    public bool PaymentReceived
    {
        get => this.paymentReceived;
        set
        {
            if (value == this.paymentReceived)
                return;
            this.paymentReceived = value;
            OnPropertyChanged();
        }
    }

    public bool PaymentError
    {
        get => this.paymentError;
        set
        {
            if (value == this.paymentError)
                return;
            this.paymentError = value;
            OnPropertyChanged();
        }
    }

    private static string clientId = String.Empty;
    private static string secret = String.Empty;

    // PayPal endpoint configuration
    private static PayPalHttp.HttpClient client()
    {
        // A new sandbox-environment client is built from the static credentials on every call,
        // once for order creation and once per capture attempt.
        var environment = new SandboxEnvironment(clientId, secret);
        return new PayPalHttpClient(environment);
    }

    /// <summary>
    /// One shared attribute instance checks every address entered.
    /// </summary>
    private static readonly System.ComponentModel.DataAnnotations.EmailAddressAttribute emailAttribute = new EmailAddressAttribute();

    private void PayNow(object obj)
    {
        // Check email address first
        if (!emailAttribute.IsValid(this.EmailAddress))
        {
            // An invalid address only shows a message and leaves the view state unchanged.
            App.Dialogs.ShowMessage("invalid email address", String.Empty);
            return;
        }

        // The choice panel is hidden and waiting is shown before the order request starts.
        this.IsUserChoiceVisible = false;
        this.WaitingForPayment = true;

        // ProcessPayment is async void, so PayNow returns without waiting for it.
        ProcessPayment();
    }

    private async void ProcessPayment()
    {
        // Creating the order also opens its approval page; the Order read from the response
        // supplies the Id polled below.
        var order = (await OrderWrapper()).Result<Order>();

        // wait until purchase has been approved
        while (true)
        {
            try
            {
                // A successful capture breaks out of the loop to the received state.
                await GetOrderCaptureResponse(order.Id);
                break;
            }
            catch (HttpException httpException)
            {
                // The exception message is parsed as JSON error content.
                var response = JsonSerializer.Deserialize<ErrorResponse>(httpException.Message);

                // Only a first detail with issue INSTRUMENT_DECLINED is treated as not yet
                // approved and retried. A null response, an empty detail list or any other issue
                // ends in PaymentError.
                if (response == null || response.Details.Count == 0 || response.Details[0].Issue != "INSTRUMENT_DECLINED")
                {
                    this.WaitingForPayment = false;
                    this.PaymentError = true;

                    return;
                }

                // Waits 3000 ms between capture attempts.
                await Task.Delay(3000);
            }

            // The abort flag is checked only after a declined attempt and its delay, so an abort
            // takes effect at the end of the current retry.
            if (!this.abortPayment)
                continue;

            // Aborting clears the flag and returns the view to the membership choice without
            // setting error or received.
            this.abortPayment = false;
            this.WaitingForPayment = false;
            this.IsUserChoiceVisible = true;
            return;
        }

        this.WaitingForPayment = false;
        this.PaymentReceived = true;
    }

    private async Task<HttpResponse> OrderWrapper()
    {
        var body = new OrderRequest()
        {
            CheckoutPaymentIntent = "CAPTURE",
        };

        // Amounts are strings, and 5.00 is the default for any value not listed; for example,
        // Monthly gives 3.50 and each lifetime option gives 15.00.
        var amount = "5.00";
        switch (SelectedMembership)
        {
            case App.MembershipTypes.Monthly:
                amount = "3.50";
                break;

            case App.MembershipTypes.Yearly:
                amount = "5.00";
                break;

            case App.MembershipTypes.Lifetime:
                amount = "15.00";
                break;

            case App.MembershipTypes.LifetimePlusMonthly:
                amount = "15.00";
                break;

            case App.MembershipTypes.LifetimePlusYearly:
                amount = "15.00";
                break;
        }

        // The same amount is used for the total, the item total and the single unit price, which
        // agree because the quantity is 1.
        body.PurchaseUnits = new List<PurchaseUnitRequest>
        {
            new PurchaseUnitRequest
            {
                AmountWithBreakdown = new AmountWithBreakdown
                {
                    CurrencyCode = "USD",
                    Value = amount,
                    AmountBreakdown = new AmountBreakdown
                    {
                        ItemTotal = new Money
                        {
                            CurrencyCode = "USD",
                            Value = amount,
                        },
                    },
                },
               CustomId = "CUST-AuroraMemership",
               Description = SelectedMembership.ToString(),
               ReferenceId = "AuroraMemership",
               SoftDescriptor = "Aurora Membership",
               Items = new List<Item>
               {
                   new Item
                   {
                       Name = "Aurora Membership",
                       Quantity = "1",
                       Sku = "5.3.x.x",
                       UnitAmount = new Money
                       {
                           CurrencyCode = "USD",
                           Value = amount,
                       }
                   }
               },
            },
        };

        body.ApplicationContext = new ApplicationContext
        {
            ReturnUrl = "https://membership.example",
            CancelUrl = "https://membership.example",
            ShippingPreference = "NO_SHIPPING"
        };

        // The payer email is the address validated in PayNow.
        body.Payer = new Payer
        {
            Email = this.EmailAddress
        };

        OrdersCreateRequest request = new OrdersCreateRequest();
        // Requests the full order representation, whose Links are searched below for the approval
        // page.
        request.Prefer("return=representation");
        request.RequestBody(body);

        HttpResponse response = await client().Execute(request);

        var statusCode = response.StatusCode;

        var result = response.Result<Order>();

        var opened = false;
        // Every link whose rel equals approve, ignoring case, is opened through the shell so the
        // default browser handles it.
        foreach (LinkDescription link in result.Links)
        {
            if (link.Rel.Equals("approve", StringComparison.OrdinalIgnoreCase))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = link.Href,
                    UseShellExecute = true,
                });

                opened = true;
            }
        }

        // Without an approve link, PaymentError is set, but the response is still returned and
        // ProcessPayment goes on to the capture loop.
        if (!opened)
            this.PaymentError = true;

        return response;
    }

    private static async Task<HttpResponse> GetOrderCaptureResponse(string id)
    {
        // Sends an empty action body to capture the given order; an HttpException from this call
        // is handled by the retry loop in ProcessPayment.
        OrdersCaptureRequest request = new OrdersCaptureRequest(id);
        request.RequestBody(new OrderActionRequest());

        HttpResponse response = await client().Execute(request);

        var statusCode = response.StatusCode;

        response.Result<Order>();

        return response;
    }

    private void AbortPayment(object obj)
    {
        // Only raises the flag; the loop in ProcessPayment stops and resets the view.
        this.abortPayment = true;
    }
}
