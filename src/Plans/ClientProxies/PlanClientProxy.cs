/*
 * Implements IPlanAppService on the client. Each method calls the inherited RequestAsync with its
 * own name via nameof and returns the result type the interface declares. Methods that take
 * arguments also pass a ClientProxyRequestTypeValue that lists each argument beside its declared
 * type, in parameter order.
 */
using System;
using Ixtetor.Vcp.Application.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixtetor.Vcp.Http.Client;
using Ixtetor.Vcp.Http.Client.ClientProxying;
using Ixtetor.Vcp.DependencyInjection;

#nullable disable

namespace Ixtetor.Payment.Plans.ClientProxies
{
    [Dependency(ReplaceServices = true)]
    [ExposeServices(typeof(IPlanAppService), typeof(PlanClientProxy))]
    public class PlanClientProxy : ClientProxyBase<IPlanAppService>, IPlanAppService
    {
        public virtual async Task<GatewayPlanDto> GetGatewayPlanAsync(Guid planId, string gateway)
        {
            // Both arguments are tagged with their declared types, Guid then string. Nothing here
            // checks gateway, so a null gateway is added to the request unchanged.
            return await RequestAsync<GatewayPlanDto>(nameof(GetGatewayPlanAsync), new ClientProxyRequestTypeValue
            {
                { typeof(Guid), planId },
                { typeof(string), gateway }
            });
        }

        public virtual async Task<List<PlanDto>> GetPlanListAsync()
        {
            return await RequestAsync<List<PlanDto>>(nameof(GetPlanListAsync));
        }

        public virtual async Task<PlanDto> GetAsync(Guid planId)
        {
            return await RequestAsync<PlanDto>(nameof(GetAsync), new ClientProxyRequestTypeValue
            {
                { typeof(Guid), planId }
            });
        }

        public virtual async Task<List<PlanDto>> GetManyAsync(Guid[] ids)
        {
            // The whole array goes in as one Guid[] entry rather than one entry per id. An empty
            // or null array is not checked here.
            return await RequestAsync<List<PlanDto>>(nameof(GetManyAsync), new ClientProxyRequestTypeValue
            {
                { typeof(Guid[]), ids }
            });
        }
    }
}
