// Stand-in for Ninject: a small dependency-injection container (StandardKernel) behind the API in Syntax.cs,
// written from what NinjectSetup, NinjectKernelWrapper and DependencySetup need.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using Ninject.Activation;
    using Ninject.Components;
    using Ninject.Planning.Bindings.Resolvers;
    using Ninject.Planning.Targets;
    using Ninject.Syntax;

    /// <summary>
    /// The container. Rules:
    /// - A service resolves through the binding of it added last (a closed binding, or an open generic binding of
    ///   its generic definition). A WhenInjectedInto binding whose parent is (a base of) the class being constructed
    ///   wins over the unconditional ones; otherwise it is skipped. Real Ninject rejects two matching bindings as
    ///   ambiguous; here a later binding replaces an earlier one, so a rebinding (e.g. in a test) takes effect.
    /// - A type binding constructs through the public constructor with the most parameters that all have a binding
    ///   (for that class as injection target); the arguments are resolved with that class as their target.
    /// - Transient by default; InSingletonScope keeps one instance per binding (per closed type for an open generic),
    ///   created under the binding's lock.
    /// - An unbound service is constructed as itself if a missing-binding resolver allows it (by default: concrete
    ///   classes); after Components.RemoveAll&lt;IMissingBindingResolver&gt;() it fails with ActivationException.
    /// </summary>
    public class StandardKernel : IKernel, IComponentContainer
    {
        private readonly List<Binding> bindings = new List<Binding>();
        private readonly List<object> components = new List<object> { new SelfBindingResolver() };

        public StandardKernel(INinjectSettings settings)
        {
        }

        public IComponentContainer Components => this;

        public IBindingToSyntax<T> Bind<T>() => this.Add<T>(typeof(T));

        public IBindingToSyntax<object> Bind(Type service) => this.Add<object>(service);

        public object Resolve(Type service) => this.Resolve(service, null, null);

        public void RemoveAll<T>()
        {
            lock (this.components)
            {
                this.components.RemoveAll(c => c is T);
            }
        }

        internal object Resolve(Type service, Type into, ResolutionContext parent)
        {
            Binding binding = this.Find(service, into);
            if (binding == null)
            {
                throw new ActivationException("No binding for " + service + (into == null ? string.Empty : " injected into " + into));
            }

            return binding.Get(service, new ResolutionContext(this, into, parent));
        }

        internal object Construct(Type type, ResolutionContext context)
        {
            for (ResolutionContext c = context; c != null; c = c.Parent)
            {
                if (c.Type == type)
                {
                    throw new ActivationException("Cyclic dependency on " + type);
                }
            }

            foreach (ConstructorInfo constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.All(p => this.Find(p.ParameterType, type) != null))
                {
                    object[] arguments = parameters.Select(p => this.Resolve(p.ParameterType, type, context)).ToArray();
                    return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
                }
            }

            throw new ActivationException("No public constructor of " + type + " has only resolvable parameters");
        }

        private Binding Find(Type service, Type into)
        {
            Binding found = null;
            Type definition = service.IsGenericType ? service.GetGenericTypeDefinition() : null;
            lock (this.bindings)
            {
                for (int i = this.bindings.Count - 1; i >= 0; i--)
                {
                    Binding binding = this.bindings[i];
                    if (binding.Service != service && binding.Service != definition)
                    {
                        continue;
                    }

                    if (binding.Parent == null)
                    {
                        found = found ?? binding;
                    }
                    else if (into != null && binding.Parent.IsAssignableFrom(into))
                    {
                        return binding;
                    }
                }
            }

            if (found != null)
            {
                return found;
            }

            Type self;
            lock (this.components)
            {
                self = this.components.OfType<IMissingBindingResolver>().Select(r => r.Resolve(service)).FirstOrDefault(t => t != null);
            }

            return self == null ? null : new Binding { Service = service, Implementation = self };
        }

        private Binding<T> Add<T>(Type service)
        {
            var binding = new Binding<T> { Service = service };
            lock (this.bindings)
            {
                this.bindings.Add(binding);
            }

            return binding;
        }
    }

    internal class Binding
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public Type Service;
        public Type Parent;
        public Type Implementation;
        public Func<ResolutionContext, object> Method;
        public bool Singleton;

        public object Get(Type service, ResolutionContext context)
        {
            if (!this.Singleton)
            {
                return this.Create(service, context);
            }

            lock (this.instances)
            {
                if (!this.instances.TryGetValue(service, out object instance))
                {
                    this.instances[service] = instance = this.Create(service, context);
                }

                return instance;
            }
        }

        private object Create(Type service, ResolutionContext context)
        {
            if (this.Method != null)
            {
                return this.Method(context);
            }

            if (this.Implementation == null)
            {
                throw new ActivationException("Binding of " + this.Service + " has no target");
            }

            Type type = this.Implementation.IsGenericTypeDefinition ? this.Implementation.MakeGenericType(service.GetGenericArguments()) : this.Implementation;
            return context.Owner.Construct(type, context);
        }
    }

    internal sealed class Binding<T> : Binding, IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        public IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T => this.To(typeof(TImplementation));

        public IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation)
        {
            this.Implementation = implementation;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf() => this.To(this.Service);

        public IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method)
        {
            this.Method = c => method(c);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value) => this.ToMethod(c => value);

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstructor<TImplementation>(Expression<Func<IConstructorArgumentSyntax, TImplementation>> newExpression) where TImplementation : T
        {
            Func<IConstructorArgumentSyntax, TImplementation> create = newExpression.Compile();
            this.Method = c => create(c);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope()
        {
            this.Singleton = true;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> WhenInjectedInto<TParent>()
        {
            this.Parent = typeof(TParent);
            return this;
        }
    }

    /// <summary>
    /// One request: the kernel, the class being constructed that receives the value (null at top level) and the
    /// request that is constructing that class.
    /// </summary>
    internal sealed class ResolutionContext : IContext, IRequest, ITarget, IConstructorArgumentSyntax
    {
        public ResolutionContext(StandardKernel owner, Type into, ResolutionContext parent)
        {
            this.Owner = owner;
            this.Type = into;
            this.Parent = parent;
        }

        public StandardKernel Owner { get; }

        public ResolutionContext Parent { get; }

        public Type Type { get; }

        public IKernel Kernel => this.Owner;

        public IRequest Request => this;

        public ITarget Target => this.Type == null ? null : this;
    }

    internal sealed class SelfBindingResolver : IMissingBindingResolver
    {
        public Type Resolve(Type service)
        {
            bool concrete = service.IsClass && !service.IsAbstract && service != typeof(string) && !service.ContainsGenericParameters && !typeof(Delegate).IsAssignableFrom(service);
            return concrete ? service : null;
        }
    }
}
