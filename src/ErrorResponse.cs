/*
 * The error body the checkout service sends with a failed request, as PaymentViewModel reads it
 * from the HttpException's message: the issue of each detail, such as a declined instrument.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

internal sealed class ErrorResponse
{
    [JsonPropertyName("details")]
    public List<ErrorDetail> Details { get; set; } = new List<ErrorDetail>();

    internal sealed class ErrorDetail
    {
        [JsonPropertyName("issue")]
        public string Issue { get; set; }
    }
}
