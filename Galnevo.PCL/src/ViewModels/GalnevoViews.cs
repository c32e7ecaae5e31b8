namespace Galnevo.PCL.ViewModels
{
	/// <summary>
	///     Aufzählung, die alle für die App-Navigation verfügbaren ViewModels enthält.
	/// </summary>
	public enum GalnevoViews
	{
		/// <summary>
		/// Navigation passes these values as a plain Enum, so renaming one breaks every call that
		/// uses it.
		/// </summary>
		Start,
		Reader,
		WebView,
		Bookshelf,
		Drm,
		Settings
    }
}
