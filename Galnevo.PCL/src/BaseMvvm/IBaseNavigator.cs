using System;

namespace Galnevo.PCL.BaseMvvm
{
	/// <summary>
	///     Die grundlegenden Navigationsmethoden.
	/// </summary>
	public interface IBaseNavigator
	{
		/// <summary>
		/// The view is an untyped Enum, so any enum value compiles; the navigator must handle
		/// values it does not know.
		/// </summary>
		void NavigateToView(Enum view, BaseArguments param, bool withoutHistory, bool clearNavigationStack);
	}
}
