using System;

namespace Galnevo.PCL.BaseMvvm
{
	/// <summary>
	///     Basis-Schnittstelle für IoC-Container.
	/// </summary>
	public interface IBetterIocContainer
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="type">The type.</param>
        object GetInstance(Type type);
	}
}
