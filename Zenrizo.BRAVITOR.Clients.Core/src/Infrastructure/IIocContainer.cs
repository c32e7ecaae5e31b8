/*
 * Declares a dependency container. Type pairs, open generic types, singletons, bindings limited to
 * one target class, factory methods and constants are registered with it, and GetInstance resolves
 * them.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IIocContainer
    {
        void Register<TRequested, TProvided>() where TProvided : TRequested;
        void RegisterGeneric(Type requested, Type provided);
        void RegisterSingleton<TRequested, TProvided>() where TProvided : TRequested;
        /// <summary>
        /// The constraint requires TProvided to implement both requested types, so one registration
        /// serves requests for either of them.
        /// </summary>
        void RegisterSingleton<TRequested1, TRequested2, TProvided>() where TProvided : TRequested1, TRequested2;
        void RegisterWhenInjectedInto<TRequested, TProvided, TInjectedInto>() where TProvided : TRequested;
        void RegisterMethod<TRequested>(Func<IIocContainer, TRequested> resolverMethod);
        void RegisterConst<TRequested>(TRequested resolverConstant);
        T GetInstance<T>();
    }
}
