/*
 * First step of the fluent binding chain. To and ToSingleton register TInterface directly with the
 * wrapped container, while WhenInjectedInto passes the same container on to a conditional binding
 * instead.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer
{
    internal class SimpleBinding<TInterface> : IConditionableBinding<TInterface>, IBinding<TInterface>
    {
        private readonly IIocContainer container;

        public SimpleBinding(IIocContainer container)
        {
            this.container = container;
        }

        public IBinding<TInterface> WhenInjectedInto<TCondition>()
        {
            // Nothing is registered here; registration happens only when To is called on the
            // returned binding.
            return new WhenInjectedIntoBinding<TInterface, TCondition>(container);
        }

        public void To<TProvided>() where TProvided : TInterface
        {
            container.Register<TInterface, TProvided>();
        }

        public void ToSingleton<TProvided>() where TProvided : TInterface
        {
            container.RegisterSingleton<TInterface, TProvided>();
        }
    }
}
