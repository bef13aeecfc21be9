/*
 * Implements IGatewayAppService on the client by handing every call to the inherited RequestAsync,
 * which receives the method's own name through nameof and no arguments, and returns the
 * List<GatewayDto> that call yields.
 */
using Ixtetor.Vcp.Application.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixtetor.Vcp.Http.Client;
using Ixtetor.Vcp.Http.Client.ClientProxying;
using Ixtetor.Vcp.DependencyInjection;

#nullable disable

namespace Ixtetor.Payment.Gateways.ClientProxies
{
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IGatewayAppService), typeof(GatewayClientProxy))]
    public class GatewayClientProxy : ClientProxyBase<IGatewayAppService>, IGatewayAppService
    {
        /// <summary>
        /// The action name sent comes from nameof, so renaming this method changes the name passed
        /// to RequestAsync.
        /// </summary>
        public virtual async Task<List<GatewayDto>> GetGatewayConfigurationAsync()
        {
            return await RequestAsync<List<GatewayDto>>(nameof(GetGatewayConfigurationAsync));
        }

        public virtual async Task<List<GatewayDto>> GetSubscriptionSupportedGatewaysAsync()
        {
            return await RequestAsync<List<GatewayDto>>(nameof(GetSubscriptionSupportedGatewaysAsync));
        }
    }
}
