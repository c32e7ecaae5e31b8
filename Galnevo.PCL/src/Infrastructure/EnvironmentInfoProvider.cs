using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Galnevo.PCL.Infrastructure
{
	public class EnvironmentInfoProvider : IEnvironmentInfoProvider
	{
		/// <summary>
		/// Fixed values: development mode is always off.
		/// </summary>
		public bool DevelopmentModeIsActive => false;

		/// <summary>
		/// The environment is always DEV, whose addresses are this machine.
		/// </summary>
		public BravitorEnvironment CurrentEnvironment => BravitorEnvironment.DEV;
	}
}
