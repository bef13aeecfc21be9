// Stand-in for the remote payment service: gateways and plans from configuration, payment requests in memory.
using System.Text.Json;
using Ixtetor.Payment.Gateways;
using Ixtetor.Payment.Plans;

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
        return app;
    }

    // Binds the body's array items to the handler's parameters by position and type.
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
