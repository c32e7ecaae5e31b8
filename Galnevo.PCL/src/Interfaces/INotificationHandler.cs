using System.Threading.Tasks;

namespace Galnevo.PCL.Interfaces
{
	/// <summary>
	///     Schnittstelle zum Ausgeben von Notifications.
	/// </summary>
	public interface INotificationHandler
	{
		/// <summary>
		///     Die Notifications ausgeben.
		/// </summary>
		Task ShowNotificationIfNecessary();
	}
}
