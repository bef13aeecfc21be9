// Stand-in for the remote payment service: gateways and plans from configuration, payment requests in memory.
using System.Collections.Concurrent;
using System.Text.Json;
using Ixtetor.Payment.Gateways;
using Ixtetor.Payment.Plans;
using Ixtetor.Payment.Requests;

PaymentServer.Create(args).Run();

public static class PaymentServer
{
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var gateways = app.Configuration.GetSection("Gateways").Get<List<GatewayDto>>();
        var plans = app.Configuration.GetSection("Plans").Get<List<PlanDto>>();
        var gatewayPlans = app.Configuration.GetSection("GatewayPlans").Get<List<GatewayPlanDto>>();

        Map(app, "IGatewayAppService/GetGatewayConfigurationAsync", () => gateways);
        Map(app, "IGatewayAppService/GetSubscriptionSupportedGatewaysAsync", () => gateways.Where(g => g.SubscriptionSupported));
        Map(app, "IPlanAppService/GetPlanListAsync", () => plans);
        Map(app, "IPlanAppService/GetAsync", (Guid planId) => plans.Single(p => p.Id == planId));
        Map(app, "IPlanAppService/GetManyAsync", (Guid[] ids) => plans.Where(p => ids.Contains(p.Id)));
        Map(app, "IPlanAppService/GetGatewayPlanAsync", (Guid planId, string gateway) =>
            gatewayPlans.Single(p => p.PlanId == planId && p.Gateway == gateway));

        var requests = new ConcurrentDictionary<Guid, PaymentRequestWithDetailsDto>();
        Map(app, "IPaymentRequestAppService/CreateAsync", (PaymentRequestCreateDto input) =>
        {
            var request = new PaymentRequestWithDetailsDto { Id = Guid.NewGuid(), Amount = input.Amount, Currency = input.Currency, State = "Waiting" };
            return requests[request.Id] = request;
        });
        Map(app, "IPaymentRequestAppService/GetAsync", (Guid id) => requests[id]);
        Map(app, "IPaymentRequestAppService/StartAsync", (string paymentMethod, PaymentRequestStartDto input) =>
        {
            requests[input.PaymentRequestId].Gateway = paymentMethod;
            return new PaymentRequestStartResultDto { CheckoutLink = $"{input.ReturnUrl}?paymentRequestId={input.PaymentRequestId}" };
        });
        Map(app, "IPaymentRequestAppService/CompleteAsync", (string paymentMethod, Dictionary<string, string> parameters) =>
        {
            var request = requests[Guid.Parse(parameters["paymentRequestId"])];
            request.State = "Completed";
            return request;
        });
        Map(app, "IPaymentRequestAppService/HandleWebhookAsync", (string paymentMethod, string payload, Dictionary<string, string> headers) =>
        {
            var webhook = JsonDocument.Parse(payload).RootElement;
            var found = requests.TryGetValue(webhook.GetProperty("paymentRequestId").GetGuid(), out var request);
            if (found)
            {
                request.State = webhook.GetProperty("state").GetString();
            }
            return found;
        });
        return app;
    }

    static void Map(WebApplication app, string route, Delegate handler)
    {
        app.MapPost("api/" + route, async (HttpRequest request) =>
        {
            var items = await request.ReadFromJsonAsync<JsonElement[]>();
            var arguments = handler.Method.GetParameters().Select((p, i) => items[i].Deserialize(p.ParameterType, JsonSerializerOptions.Web));
            return Results.Json(handler.DynamicInvoke(arguments.ToArray()));
        });
    }
}
