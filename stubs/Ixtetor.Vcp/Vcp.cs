// Stand-in for the Ixtetor.Vcp framework: only what this client calls, and a host's entry point.
using System.Net.Http.Json;
using System.Reflection;
using Ixtetor.Vcp.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Ixtetor.Vcp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }
}

namespace Ixtetor.Vcp.DependencyInjection
{
    public class DependencyAttribute : Attribute
    {
        public bool ReplaceServices { get; set; }
    }

    public class ExposeServicesAttribute(params Type[] serviceTypes) : Attribute
    {
        public Type[] ServiceTypes { get; } = serviceTypes;
    }
}

namespace Ixtetor.Vcp.Modularity
{
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] moduleTypes)
        {
        }
    }

    public class ServiceConfigurationContext
    {
        public IServiceCollection Services { get; set; }
    }

    public abstract class VcpModule
    {
        private ServiceConfigurationContext _context;

        public virtual void ConfigureServices(ServiceConfigurationContext context)
        {
        }

        protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
        {
            _context.Services.Configure(configureOptions);
        }

        public static IServiceProvider CreateApplication<TModule>(string[] args) where TModule : VcpModule, new()
        {
            var builder = Host.CreateApplicationBuilder(args);
            foreach (var type in typeof(TModule).Assembly.GetTypes())
            {
                foreach (var serviceType in type.GetCustomAttribute<ExposeServicesAttribute>()?.ServiceTypes ?? [])
                {
                    builder.Services.AddTransient(serviceType, provider =>
                    {
                        var service = Activator.CreateInstance(type);
                        type.GetProperty("ServiceProvider").SetValue(service, provider);
                        return service;
                    });
                }
            }
            VcpModule module = new TModule();
            module._context = new ServiceConfigurationContext { Services = builder.Services };
            module.ConfigureServices(module._context);
            return builder.Build().Services;
        }
    }
}

namespace Ixtetor.Vcp.VirtualFileSystem
{
    public class VcpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<Assembly>
    {
        public void AddEmbedded<T>() => Add(typeof(T).Assembly);
    }
}

namespace Ixtetor.Vcp.Http.Client
{
    public class VcpHttpClientModule : Modularity.VcpModule
    {
    }

    public static class HttpClientProxyServiceCollectionExtensions
    {
        public static void AddStaticHttpClientProxies(this IServiceCollection services, Assembly assembly, string remoteServiceName)
        {
            foreach (var type in assembly.GetTypes().Where(t => t.IsInterface))
            {
                services.AddHttpClient(type.FullName, (provider, client) => client.BaseAddress =
                    new Uri(provider.GetRequiredService<IConfiguration>()[$"RemoteServices:{remoteServiceName}:BaseUrl"]));
            }
        }
    }
}

namespace Ixtetor.Vcp.Http.Client.ClientProxying
{
    public class ClientProxyRequestTypeValue : List<KeyValuePair<Type, object>>
    {
        public void Add(Type type, object value) => Add(new(type, value));
    }

    public abstract class ClientProxyBase<TService>
    {
        public IServiceProvider ServiceProvider { get; set; }

        protected async Task<T> RequestAsync<T>(string methodName, ClientProxyRequestTypeValue arguments = null)
        {
            var client = ServiceProvider.GetRequiredService<IHttpClientFactory>().CreateClient(typeof(TService).FullName);
            var response = await client.PostAsJsonAsync($"api/{typeof(TService).Name}/{methodName}", (arguments ?? []).Select(a => a.Value));
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<T>();
        }
    }
}
