/*
 * Stand-in for the PayPal checkout SDK (PayPalCheckoutSdk.Core, PayPalCheckoutSdk.Orders,
 * PayPalHttp), which no package registry here serves, and for the checkout service behind it. It is
 * a billing service, so it answers unpaid: it keeps the orders it is asked to create, in memory, and
 * hands out each one's approval link, but no payer ever approves an order here, so every capture
 * fails as the service's does for an order not approved. Only a test's own call may set
 * CheckoutService.PayerApproves or DeclinedCaptures. It makes no network call.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using PayPalCheckoutSdk.Orders;

namespace PayPalHttp
{
    public abstract class HttpRequest
    {
        internal abstract Task<HttpResponse> Send();
    }

    public class HttpResponse
    {
        private readonly object result;

        internal HttpResponse(HttpStatusCode statusCode, object result)
        {
            StatusCode = statusCode;
            this.result = result;
        }

        public HttpStatusCode StatusCode { get; }

        public T Result<T>() => (T)result;
    }

    /// <summary>
    /// A request the service refused; the message is the service's JSON error body.
    /// </summary>
    public class HttpException : IOException
    {
        public HttpException(HttpStatusCode statusCode, string message)
            : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }

    public class HttpClient
    {
        public Task<HttpResponse> Execute(HttpRequest request) => request.Send();
    }
}

namespace PayPalCheckoutSdk.Core
{
    public class SandboxEnvironment
    {
        public SandboxEnvironment(string clientId, string clientSecret)
        {
        }
    }

    public class PayPalHttpClient : PayPalHttp.HttpClient
    {
        public PayPalHttpClient(SandboxEnvironment environment)
        {
        }
    }
}

namespace PayPalCheckoutSdk.Orders
{
    using PayPalHttp;

    /// <summary>
    /// The checkout service's side: the orders created, and what the payer does with them.
    /// </summary>
    internal static class CheckoutService
    {
        /// <summary>
        /// Each created order's request, in order; an order's id is its position counted from 1.
        /// </summary>
        internal static readonly List<OrderRequest> Orders = new List<OrderRequest>();

        /// <summary>
        /// Whether the payer approves the orders at their approval links. No payer does here; only
        /// a test sets it.
        /// </summary>
        internal static bool PayerApproves;

        /// <summary>
        /// How many captures of approved orders fail on a declined instrument before one goes
        /// through; only a test sets it.
        /// </summary>
        internal static int DeclinedCaptures;

        internal static Task<HttpResponse> Create(OrderRequest body)
        {
            Orders.Add(body);
            string id = Orders.Count.ToString(CultureInfo.InvariantCulture);
            Order order = new Order
            {
                Id = id,
                Links = new List<LinkDescription>
                {
                    new LinkDescription { Rel = "approve", Href = "https://checkout.example/approve?token=" + id },
                },
            };
            return Task.FromResult(new HttpResponse(HttpStatusCode.Created, order));
        }

        internal static Task<HttpResponse> Capture(string id)
        {
            if (!PayerApproves)
            {
                return Refuse("ORDER_NOT_APPROVED");
            }
            if (DeclinedCaptures > 0)
            {
                DeclinedCaptures--;
                return Refuse("INSTRUMENT_DECLINED");
            }
            return Task.FromResult(new HttpResponse(HttpStatusCode.Created, new Order { Id = id }));
        }

        private static Task<HttpResponse> Refuse(string issue)
        {
            string body = "{\"name\":\"UNPROCESSABLE_ENTITY\",\"details\":[{\"issue\":\"" + issue + "\"}]}";
            return Task.FromException<HttpResponse>(new HttpException(HttpStatusCode.UnprocessableEntity, body));
        }
    }

    public class OrdersCreateRequest : HttpRequest
    {
        private OrderRequest body;

        public OrdersCreateRequest Prefer(string prefer) => this;

        public OrdersCreateRequest RequestBody(OrderRequest order)
        {
            body = order;
            return this;
        }

        internal override Task<HttpResponse> Send() => CheckoutService.Create(body);
    }

    public class OrdersCaptureRequest : HttpRequest
    {
        private readonly string orderId;

        public OrdersCaptureRequest(string orderId)
        {
            this.orderId = orderId;
        }

        public OrdersCaptureRequest RequestBody(OrderActionRequest request) => this;

        internal override Task<HttpResponse> Send() => CheckoutService.Capture(orderId);
    }

    public class OrderActionRequest
    {
    }

    public class OrderRequest
    {
        public string CheckoutPaymentIntent { get; set; }

        public List<PurchaseUnitRequest> PurchaseUnits { get; set; }

        public ApplicationContext ApplicationContext { get; set; }

        public Payer Payer { get; set; }
    }

    public class PurchaseUnitRequest
    {
        public AmountWithBreakdown AmountWithBreakdown { get; set; }

        public string CustomId { get; set; }

        public string Description { get; set; }

        public string ReferenceId { get; set; }

        public string SoftDescriptor { get; set; }

        public List<Item> Items { get; set; }
    }

    public class AmountWithBreakdown
    {
        public string CurrencyCode { get; set; }

        public string Value { get; set; }

        public AmountBreakdown AmountBreakdown { get; set; }
    }

    public class AmountBreakdown
    {
        public Money ItemTotal { get; set; }
    }

    public class Money
    {
        public string CurrencyCode { get; set; }

        public string Value { get; set; }
    }

    public class Item
    {
        public string Name { get; set; }

        public string Quantity { get; set; }

        public string Sku { get; set; }

        public Money UnitAmount { get; set; }
    }

    public class ApplicationContext
    {
        public string ReturnUrl { get; set; }

        public string CancelUrl { get; set; }

        public string ShippingPreference { get; set; }
    }

    public class Payer
    {
        public string Email { get; set; }
    }

    public class Order
    {
        public string Id { get; set; }

        public List<LinkDescription> Links { get; set; }
    }

    public class LinkDescription
    {
        public string Rel { get; set; }

        public string Href { get; set; }
    }
}
