namespace Galnevo.PCL.Infrastructure
{
    using System;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Ninject;
    using Galnevo.PCL.BaseMvvm;

    /// <summary>
    /// Ninject kernel wrapper.
    /// </summary>
    public class NinjectKernelWrapper : IIocContainer, IBetterIocContainer
    {
        /// <summary>
        /// the instance of the ninject kernel.
        /// </summary>
        private readonly IKernel kernel;

        /// <summary>
        /// Initializes a new instance of the <see cref="NinjectKernelWrapper"/> class.
        /// </summary>
        /// <param name="kernel">the instance of the ninject kernel.</param>
        public NinjectKernelWrapper(IKernel kernel)
        {
            this.kernel = kernel;
        }

        /// <summary>
        /// Gets an instance of T.
        /// </summary>
        /// <typeparam name="T">the type to get an instance of.</typeparam>
        /// <returns>the instance.</returns>
        public T GetInstance<T>()
        {
            return this.kernel.Get<T>();
        }

        /// <summary>
        /// Gets an instance of Type T.
        /// </summary>
        /// <param name="type">the type of object you want to get an instance of.</param>
        /// <returns>the instance.</returns>
        public object GetInstance(Type type)
        {
            return this.kernel.Get(type);
        }

        /// <summary>
        /// Registers presenter with its service.
        /// </summary>
        /// <typeparam name="TRequested">type of interface for which binding is done.</typeparam>
        /// <typeparam name="TProvided">type of class binded to the interface.</typeparam>
        public void Register<TRequested, TProvided>() where TProvided : TRequested
        {
            // Each call adds a binding without removing earlier ones, so registering the same
            // requested type twice gives Ninject two candidates to choose between.
            this.kernel.Bind<TRequested>().To<TProvided>();
        }

        /// <summary>
        /// Registers a constant that will be returned when a T is requested
        /// </summary>
        /// <typeparam name="TRequested">Requested type T.</typeparam>
        /// <param name="resolverConstant">Constant to return.</param>
        public void RegisterConst<TRequested>(TRequested resolverConstant)
        {
            // The same object is handed back on every request, whichever scope the caller expects.
            this.kernel.Bind<TRequested>().ToConstant(resolverConstant);
        }

        /// <summary>
        /// Register a generic type by providing its service.
        /// </summary>
        /// <param name="requested">The requested.</param>
        /// <param name="provided">The provided.</param>
        public void RegisterGeneric(Type requested, Type provided)
        {
            this.kernel.Bind(requested).To(provided);
        }

        /// <summary>
        /// Registers the method.
        /// </summary>
        /// <typeparam name="TRequested">The type of the requested.</typeparam>
        /// <param name="resolverMethod">The resolver method.</param>
        public void RegisterMethod<TRequested>(Func<IIocContainer, TRequested> resolverMethod)
        {
            // The factory gets a new wrapper around the resolving kernel, so it can resolve
            // further dependencies through the same IIocContainer interface.
            this.kernel.Bind<TRequested>().ToMethod(context => resolverMethod(new NinjectKernelWrapper(context.Kernel)));
        }

        /// <summary>
        /// Registers presenter with its service in a singleton scope.
        /// </summary>
        /// <typeparam name="TRequested">type of interface for which binding is done.</typeparam>
        /// <typeparam name="TProvided">type of class binded to the interface.</typeparam>
        public void RegisterSingleton<TRequested, TProvided>() where TProvided : TRequested
        {
            // One instance per kernel is created on first request and reused after that.
            this.kernel.Bind<TRequested>().To<TProvided>().InSingletonScope();
        }

        /// <summary>
        /// Registers presenter with its service in a singleton scope.
        /// </summary>
        /// <typeparam name="TRequested1">type of interface for which binding is done.</typeparam>
        /// <typeparam name="TRequested2">type of interface for which binding is done.</typeparam>
        /// <typeparam name="TProvided">type of class binded to the interface.</typeparam>
        public void RegisterSingleton<TRequested1, TRequested2, TProvided>() where TProvided : TRequested1, TRequested2
        {
            // The concrete type is bound once as a singleton and both interfaces resolve it, so
            // they share one instance instead of getting two separate singletons.
            this.kernel.Bind<TProvided>().ToSelf().InSingletonScope();
            // These method bindings have no scope of their own; the singleton lifetime comes only
            // from the ToSelf binding above.
            this.kernel.Bind<TRequested1>().ToMethod(context => context.Kernel.Get<TProvided>());
            this.kernel.Bind<TRequested2>().ToMethod(context => context.Kernel.Get<TProvided>());
        }

        /// <summary>
        /// Registers presenter with its service when injected into a class in a singleton scope.
        /// </summary>
        /// <typeparam name="TRequested">type of interface for which binding is done.</typeparam>
        /// <typeparam name="TProvided">type of class binded to the interface.</typeparam>
        /// <typeparam name="TInjectedInto">Type of class the requested is injected into.</typeparam>
        public void RegisterWhenInjectedInto<TRequested, TProvided, TInjectedInto>() where TProvided : TRequested
        {
            // This binding applies only when the requested type is injected into TInjectedInto and
            // has no singleton scope, so each injection gets a new instance.
            this.kernel.Bind<TRequested>().To<TProvided>().WhenInjectedInto<TInjectedInto>();
        }
    }
}
