/*
 * Links a plan id and gateway name to an external identifier.
 */
namespace Ixtetor.Payment.Plans
{
    public class GatewayPlanDto
    {
        public Guid PlanId { get; set; }

        public string Gateway { get; set; }

        public string ExternalId { get; set; }
    }
}
