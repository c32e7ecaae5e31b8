namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure.IocContainer
{
    /// <summary>
    /// Fluent binding step; calling To or ToSingleton finishes the binding, which cannot be refined
    /// afterwards.
    /// </summary>
    internal interface IBinding<in TInterface>
    {
        /// <summary>
        /// Determines that every request for <TInterface> will return an instance of <TProvided>.
        /// The bind statement will be immediately complet, so it may not get further refined.
        /// </summary>
        /// <typeparam name="TProvided">instance class that will be instantiated every time it gets requested.</typeparam>
        void To<TProvided>() where TProvided : TInterface;

        /// <summary>
        /// Determines that every request for <TInterface> will return a static instance of <TProvided>.
        /// The bind statement will be immediately complet, so it may not get further refined.
        /// </summary>
        /// <typeparam name="TProvided">instance class that represents the static instance to be created only once and reused afterwards.</typeparam>
        void ToSingleton<TProvided>() where TProvided : TInterface;
    }
}
