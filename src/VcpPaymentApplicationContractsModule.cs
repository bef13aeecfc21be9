/*
 * Empty module deriving from VcpModule that adds no service configuration.
 */
using Ixtetor.Vcp.Modularity;

namespace Ixtetor.Payment
{
    public class VcpPaymentApplicationContractsModule : VcpModule
    {
    }
}
