/*
 * Contract for a payment request's steps: create it from an amount and currency, start it with a
 * payment method to get a checkout link, complete it with string parameters, read it by id, and
 * apply a webhook payload, which reports success as a bool.
 */
namespace Ixtetor.Payment.Requests
{
    public interface IPaymentRequestAppService
    {
        Task<PaymentRequestWithDetailsDto> CompleteAsync(string paymentMethod, Dictionary<string, string> parameters);

        Task<PaymentRequestWithDetailsDto> CreateAsync(PaymentRequestCreateDto input);

        Task<PaymentRequestWithDetailsDto> GetAsync(Guid id);

        Task<bool> HandleWebhookAsync(string paymentMethod, string payload, Dictionary<string, string> headers);

        Task<PaymentRequestStartResultDto> StartAsync(string paymentMethod, PaymentRequestStartDto input);
    }
}
