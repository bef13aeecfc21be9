/*
 * Input for creating a payment request: an amount and a currency string.
 */
namespace Ixtetor.Payment.Requests
{
    public class PaymentRequestCreateDto
    {
        public decimal Amount { get; set; }

        public string Currency { get; set; }
    }
}
