/*
 * Implements IPaymentRequestAppService on the client, turning create, get, start, complete and
 * webhook calls into RequestAsync calls. Each call passes its own method name via nameof and
 * returns whatever result type the interface method declares. It also passes a
 * ClientProxyRequestTypeValue whose entries pair each argument with its declared type, in
 * parameter order.
 */
using System;
using Ixtetor.Vcp.Application.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixtetor.Vcp.Http.Client;
using Ixtetor.Vcp.Http.Client.ClientProxying;
using Ixtetor.Vcp.DependencyInjection;

#nullable disable

namespace Ixtetor.Payment.Requests.ClientProxies
{
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IPaymentRequestAppService), typeof(PaymentRequestClientProxy))]
    public class PaymentRequestClientProxy : ClientProxyBase<IPaymentRequestAppService>, IPaymentRequestAppService
    {
        public virtual async Task<PaymentRequestWithDetailsDto> CompleteAsync(string paymentMethod, Dictionary<string, string> parameters)
        {
            // parameters is sent as a single Dictionary<string, string> entry, and its keys and
            // values are not inspected here.
            return await RequestAsync<PaymentRequestWithDetailsDto>(nameof(CompleteAsync), new ClientProxyRequestTypeValue
            {
                { typeof(string), paymentMethod },
                { typeof(Dictionary<string, string>), parameters }
            });
        }

        public virtual async Task<PaymentRequestWithDetailsDto> CreateAsync(PaymentRequestCreateDto input)
        {
            return await RequestAsync<PaymentRequestWithDetailsDto>(nameof(CreateAsync), new ClientProxyRequestTypeValue
            {
                { typeof(PaymentRequestCreateDto), input }
            });
        }

        public virtual async Task<PaymentRequestWithDetailsDto> GetAsync(Guid id)
        {
            return await RequestAsync<PaymentRequestWithDetailsDto>(nameof(GetAsync), new ClientProxyRequestTypeValue
            {
                { typeof(Guid), id }
            });
        }

        public virtual async Task<bool> HandleWebhookAsync(string paymentMethod, string payload, Dictionary<string, string> headers)
        {
            // paymentMethod and payload both carry the typeof(string) tag, so their position in
            // this initializer is the only difference between them; keep it matching the parameter
            // order.
            return await RequestAsync<bool>(nameof(HandleWebhookAsync), new ClientProxyRequestTypeValue
            {
                { typeof(string), paymentMethod },
                { typeof(string), payload },
                { typeof(Dictionary<string, string>), headers }
            });
        }

        public virtual async Task<PaymentRequestStartResultDto> StartAsync(string paymentMethod, PaymentRequestStartDto input)
        {
            // paymentMethod comes before the start DTO, mirroring the order of the method's
            // parameters.
            return await RequestAsync<PaymentRequestStartResultDto>(nameof(StartAsync), new ClientProxyRequestTypeValue
            {
                { typeof(string), paymentMethod },
                { typeof(PaymentRequestStartDto), input }
            });
        }
    }
}
