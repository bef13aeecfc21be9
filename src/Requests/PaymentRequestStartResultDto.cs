/*
 * Result of starting a payment request, holding the checkout link.
 */
namespace Ixtetor.Payment.Requests
{
    public class PaymentRequestStartResultDto
    {
        public string CheckoutLink { get; set; }
    }
}
