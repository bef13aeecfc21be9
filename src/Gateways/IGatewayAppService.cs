/*
 * Contract returning gateway lists: the full configuration and a subscription-supported list.
 */
namespace Ixtetor.Payment.Gateways
{
    public interface IGatewayAppService
    {
        Task<List<GatewayDto>> GetGatewayConfigurationAsync();

        Task<List<GatewayDto>> GetSubscriptionSupportedGatewaysAsync();
    }
}
