/*
 * Configures the API's services and request pipeline: MVC controllers plus a named CORS policy.
 * The middleware is ordered so that routing, CORS and endpoint mapping each apply to controller
 * requests.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace WebAppServerApi
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllers();

            services.AddCors(options =>
            {
                // Despite its name, the policy accepts any origin, any header and any method.
                options.AddPolicy("AllowSpecificOrigin", builder =>
                {
                    builder.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod();
                });
            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // The detailed exception page is shown only in the Development environment.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Redirects plain HTTP requests to HTTPS when an HTTPS port is known.
            app.UseHttpsRedirection();

            app.UseRouting();

            // CORS sits between UseRouting and UseEndpoints so the named policy is applied to the
            // matched controller endpoints.
            app.UseCors("AllowSpecificOrigin");

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }
}
