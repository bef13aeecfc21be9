/*
 * Plan data: a Guid Id inherited from EntityDto, plus a name.
 */
using Ixtetor.Vcp.Application.Dtos;

namespace Ixtetor.Payment.Plans
{
    public class PlanDto : EntityDto<Guid>
    {
        public string Name { get; set; }
    }
}
