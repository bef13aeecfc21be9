/*
 * Registers static HTTP client proxies for the payment contracts and adds this module's embedded
 * files to the virtual file system.
 */
using Microsoft.Extensions.DependencyInjection;
using Ixtetor.Vcp.Http.Client;
using Ixtetor.Vcp.Modularity;
using Ixtetor.Vcp.VirtualFileSystem;
using Ixtetor.Payment;

namespace Ixtetor.Payment
{
    [DependsOn(
        typeof(VcpHttpClientModule),
        typeof(VcpPaymentApplicationContractsModule)
        )]
    public class VcpPaymentHttpApiClientModule : VcpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            // Supplies the contracts module's assembly and the name VcpPaymentCommon to the proxy
            // registration.
            context.Services.AddStaticHttpClientProxies(
                typeof(VcpPaymentApplicationContractsModule).Assembly,
                "VcpPaymentCommon"
            );

            Configure<VcpVirtualFileSystemOptions>(options =>
            {
                options.FileSets.AddEmbedded<VcpPaymentHttpApiClientModule>();
            });

        }
    }
}
