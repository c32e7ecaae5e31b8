// Stand-in for Ninject: the public surface that NinjectSetup and NinjectKernelWrapper call
// (kernel, settings, binding syntax, activation context, components). The container is in StandardKernel.cs.
namespace Ninject
{
    using System;
    using Ninject.Components;
    using Ninject.Syntax;

    public interface INinjectSettings
    {
        bool LoadExtensions { get; }
    }

    /// <summary>
    /// Kernel settings; this container has no extensions to load, so LoadExtensions is only kept.
    /// </summary>
    public class NinjectSettings : INinjectSettings
    {
        public bool LoadExtensions { get; set; } = true;
    }

    public interface IResolutionRoot
    {
        /// <summary>
        /// Resolves a service at top level (no injection target); throws ActivationException when it cannot.
        /// </summary>
        object Resolve(Type service);
    }

    public interface IKernel : IBindingRoot, IResolutionRoot
    {
        IComponentContainer Components { get; }
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IResolutionRoot root)
        {
            return (T)root.Resolve(typeof(T));
        }

        public static object Get(this IResolutionRoot root, Type service)
        {
            return root.Resolve(service);
        }
    }

    /// <summary>
    /// Thrown when a service has no usable binding or no constructor of its implementation can be satisfied.
    /// </summary>
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message)
        {
        }
    }
}

namespace Ninject.Syntax
{
    using System;
    using System.Linq.Expressions;
    using Ninject.Activation;

    public interface IBindingRoot
    {
        IBindingToSyntax<T> Bind<T>();

        IBindingToSyntax<object> Bind(Type service);
    }

    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T;

        /// <summary>
        /// Binds to a type; an open generic type closes over the requested service's type arguments.
        /// </summary>
        IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation);

        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();

        IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method);

        IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value);

        /// <summary>
        /// Evaluates the given construction expression on every activation.
        /// </summary>
        IBindingWhenInNamedWithOrOnSyntax<T> ToConstructor<TImplementation>(Expression<Func<IConstructorArgumentSyntax, TImplementation>> newExpression) where TImplementation : T;
    }

    public interface IBindingWhenInNamedWithOrOnSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope();

        /// <summary>
        /// The binding applies only when the value is injected into TParent (or a subclass), and then wins over
        /// the unconditional bindings of the same service.
        /// </summary>
        IBindingWhenInNamedWithOrOnSyntax<T> WhenInjectedInto<TParent>();
    }

    /// <summary>
    /// Parameter of a ToConstructor expression; the program's expressions do not use it.
    /// </summary>
    public interface IConstructorArgumentSyntax
    {
    }
}

namespace Ninject.Activation
{
    using Ninject.Planning.Targets;

    public interface IContext
    {
        IKernel Kernel { get; }

        IRequest Request { get; }
    }

    public interface IRequest
    {
        /// <summary>
        /// Where the value goes; null when the service is resolved at top level (Get).
        /// </summary>
        ITarget Target { get; }
    }
}

namespace Ninject.Planning.Targets
{
    using System;

    public interface ITarget
    {
        /// <summary>
        /// The class whose constructor receives the value.
        /// </summary>
        Type Type { get; }
    }
}

namespace Ninject.Components
{
    public interface IComponentContainer
    {
        /// <summary>
        /// Removes every kernel component that is a T.
        /// </summary>
        void RemoveAll<T>();
    }
}

namespace Ninject.Planning.Bindings.Resolvers
{
    using System;

    /// <summary>
    /// Kernel component asked for a service that has no binding.
    /// </summary>
    public interface IMissingBindingResolver
    {
        /// <summary>
        /// Returns the type to construct for the unbound service, or null.
        /// </summary>
        Type Resolve(Type service);
    }
}

namespace Ninject.Modules
{
    /// <summary>
    /// Marker only: NinjectSetup imports this namespace but uses nothing from it.
    /// </summary>
    public interface INinjectModule
    {
    }
}
