/*
 * Builds the HTTP API client application from command-line arguments, fetches the gateway
 * configuration through the client service and prints each gateway's name and subscription
 * support.
 */
#:project ../src/Ixtetor.Payment.HttpApi.Client.csproj
#:property PublishAot=false
using Ixtetor.Payment;
using Ixtetor.Payment.Gateways;
using Ixtetor.Vcp.Modularity;
using Microsoft.Extensions.DependencyInjection;

var services = VcpModule.CreateApplication<VcpPaymentHttpApiClientModule>(args);
foreach (var gateway in await services.GetRequiredService<IGatewayAppService>().GetGatewayConfigurationAsync())
{
    Console.WriteLine($"{gateway.Name}: subscriptions {(gateway.SubscriptionSupported ? "supported" : "not supported")}");
}
