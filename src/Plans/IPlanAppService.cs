/*
 * Contract for reading plans: all of them, one by id, several by ids, or one gateway mapping.
 */
namespace Ixtetor.Payment.Plans
{
    public interface IPlanAppService
    {
        Task<GatewayPlanDto> GetGatewayPlanAsync(Guid planId, string gateway);

        Task<List<PlanDto>> GetPlanListAsync();

        Task<PlanDto> GetAsync(Guid planId);

        Task<List<PlanDto>> GetManyAsync(Guid[] ids);
    }
}
