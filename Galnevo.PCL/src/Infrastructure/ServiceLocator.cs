/*
 * Holds one IIocContainer in a static property for the whole app; Initialize must run before
 * GetLogger or any Container lookup.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.PCL.Infrastructure
{
	public static class ServiceLocator
	{
		public static IIocContainer Container { get; private set; }

		public static ILogger GetLogger()
		{
			return Container.GetInstance<ILogger>();
		}

		public static void Initialize(IIocContainer containerParameter)
		{
			Container = containerParameter;
		}
	}
}
