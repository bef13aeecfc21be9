/*
 * Input for starting a payment request: its id and a return URL.
 */
namespace Ixtetor.Payment.Requests
{
    public class PaymentRequestStartDto
    {
        public Guid PaymentRequestId { get; set; }

        public string ReturnUrl { get; set; }
    }
}
