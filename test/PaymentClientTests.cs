/*
 * Tests the HTTP client proxies against an in-process payment server. A static initializer starts
 * the server on loopback and builds the client application once, so all tests share one server and
 * one provider. The client is pointed at the server through the
 * RemoteServices:VcpPaymentCommon:BaseUrl command-line setting. Each test resolves a service
 * interface and calls it over HTTP. The payment request test has to run its calls in order,
 * because each step changes the request that the next step reads.
 */
using Ixtetor.Payment;
using Ixtetor.Payment.Gateways;
using Ixtetor.Payment.Plans;
using Ixtetor.Payment.Requests;
using Ixtetor.Vcp.Modularity;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class PaymentClientTests
{
    static readonly IServiceProvider Services = Start();

    static IServiceProvider Start()
    {
        // Port 0 lets the operating system pick a free port, so after start-up server.Urls holds
        // the address that was actually bound.
        var server = PaymentServer.Create(["--urls=http://127.0.0.1:0"]);
        // A static initializer cannot await, so the start is blocked on with Wait.
        server.StartAsync().Wait();
        return VcpModule.CreateApplication<VcpPaymentHttpApiClientModule>([$"--RemoteServices:VcpPaymentCommon:BaseUrl={server.Urls.Single()}"]);
    }

    [Fact]
    public async Task Gateways()
    {
        var gateways = Services.GetRequiredService<IGatewayAppService>();
        // The order of the names matters, and it follows the order of the gateways in the server's
        // configuration.
        Assert.Equal(["Stripe", "BankTransfer"], (await gateways.GetGatewayConfigurationAsync()).Select(g => g.Name));
        Assert.Equal("Stripe", Assert.Single(await gateways.GetSubscriptionSupportedGatewaysAsync()).Name);
    }

    [Fact]
    public async Task Plans()
    {
        var plans = Services.GetRequiredService<IPlanAppService>();
        var plan = Assert.Single(await plans.GetPlanListAsync());
        Assert.Equal("Pro", (await plans.GetAsync(plan.Id)).Name);
        // The random second id matches no plan and is filtered out, so only the known plan comes
        // back.
        Assert.Equal(plan.Id, Assert.Single(await plans.GetManyAsync([plan.Id, Guid.NewGuid()])).Id);
        Assert.Equal("price_pro_monthly", (await plans.GetGatewayPlanAsync(plan.Id, "Stripe")).ExternalId);
        // No BankTransfer mapping exists, so the server's Single throws, the response is an error
        // status, and EnsureSuccessStatusCode raises HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => plans.GetGatewayPlanAsync(plan.Id, "BankTransfer"));
    }

    [Fact]
    public async Task PaymentRequest()
    {
        var requests = Services.GetRequiredService<IPaymentRequestAppService>();
        var id = (await requests.CreateAsync(new PaymentRequestCreateDto { Amount = 99.90m, Currency = "TRY" })).Id;
        var start = await requests.StartAsync("Stripe", new PaymentRequestStartDto { PaymentRequestId = id, ReturnUrl = "https://shop.test/paid" });
        Assert.Equal($"https://shop.test/paid?paymentRequestId={id}", start.CheckoutLink);
        Assert.Equal("Completed", (await requests.CompleteAsync("Stripe", new() { ["paymentRequestId"] = id.ToString() })).State);
        // The $$ raw string makes {{id}} an interpolation and keeps single braces literal, so the
        // webhook payload is valid JSON.
        Assert.True(await requests.HandleWebhookAsync("Stripe", $$"""{"paymentRequestId": "{{id}}", "state": "Refunded"}""", []));
        var request = await requests.GetAsync(id);
        // The state Refunded from the webhook overwrites Completed, and the gateway is the one
        // recorded by StartAsync.
        Assert.Equal((99.90m, "Stripe", "Refunded"), (request.Amount, request.Gateway, request.State));
    }
}
