/*
 * Adds an IServiceCollection extension, called by LibraryInitialiser, that registers nothing.
 */
using Microsoft.Extensions.DependencyInjection;

namespace LibraryBootstrap
{
	internal static class ContainerRegistration
	{
		internal static void RegisterServices(this IServiceCollection services)
		{
		}
	}
}
