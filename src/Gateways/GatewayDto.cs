/*
 * Carries a gateway's name and whether it supports subscriptions.
 */
namespace Ixtetor.Payment.Gateways
{
    public class GatewayDto
    {
        public string Name { get; set; }

        public bool SubscriptionSupported { get; set; }
    }
}
