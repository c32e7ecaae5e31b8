namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer
{
    /// <summary>
    /// Adds an optional injection-target condition before the binding is finished with To or
    /// ToSingleton.
    /// </summary>
    internal interface IConditionableBinding<in TInterface> : IBinding<TInterface>
    {
        /// <summary>
        /// Adds another condition: bind <TInterface> to a <TProvided> instance, where <TProvided> gets injected into a specific class <TCondition>
        /// </summary>
        /// <typeparam name="TCondition"></typeparam>
        IBinding<TInterface> WhenInjectedInto<TCondition>();
    }
}
