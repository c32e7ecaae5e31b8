/*
 * Adds a fluent Bind<T>() entry point on IIocContainer that starts a binding which forwards
 * registrations to that container.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer
{
    internal static class IocContainerHelper
    {
        public static IConditionableBinding<TInterface> Bind<TInterface>(this IIocContainer iocContainer)
        {
            return new SimpleBinding<TInterface>(iocContainer);
        }
    }
}
