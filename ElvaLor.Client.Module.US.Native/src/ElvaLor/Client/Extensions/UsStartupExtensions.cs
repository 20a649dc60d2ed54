/*
 * Provides AddUsModules, which returns the service collection unchanged and ignores its options.
 */
using Microsoft.Extensions.DependencyInjection;

namespace ElvaLor.Client.Extensions
{
	public static class UsStartupExtensions
	{
		public static IServiceCollection AddUsModules(this IServiceCollection services, object options = null)
		{
			return services;
		}
	}
}
