/*
 * Conditional binding reached through WhenInjectedInto, where To registers TProvided for
 * TInterface only when it is injected into TCondition.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer
{
    internal class WhenInjectedIntoBinding<TInterface, TCondition> : IBinding<TInterface>
    {
        private readonly IIocContainer container;

        public WhenInjectedIntoBinding(IIocContainer container)
        {
            this.container = container;
        }

        public void To<TProvided>() where TProvided : TInterface
        {
            container.RegisterWhenInjectedInto<TInterface, TProvided,TCondition>();
        }

        public void ToSingleton<TProvided>() where TProvided : TInterface
        {
            // Conditional bindings cannot be singletons; calling this always throws, so only To is
            // usable after WhenInjectedInto.
            throw new NotSupportedException();
        }
    }
}
