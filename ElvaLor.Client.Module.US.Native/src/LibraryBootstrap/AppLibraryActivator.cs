/*
 * Defines the activator that LibraryInitialiser creates; it only defers to the base before
 * initialising and builds no services.
 */
using Ace;
using Microsoft.Extensions.DependencyInjection;

namespace LibraryBootstrap
{
	internal sealed class AppLibraryActivator : AbstractLibraryActivator
	{
		protected override void BeforeInitialise(IServiceCollection services)
		{
			base.BeforeInitialise(services);
		}

		protected override void BuildServices()
		{
		}
	}
}
