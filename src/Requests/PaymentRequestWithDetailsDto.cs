/*
 * Payment request as returned by the service: a Guid Id from EntityDto, amount, currency, and
 * gateway and state as strings.
 */
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Payment.Requests
{
    public class PaymentRequestWithDetailsDto : EntityDto<Guid>
    {
        public decimal Amount { get; set; }

        public string Currency { get; set; }

        public string Gateway { get; set; }

        public string State { get; set; }
    }
}
