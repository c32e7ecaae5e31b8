/*
 * Contract that looks up localized text by its key name.
 */
namespace Galnevo.PCL.Interfaces
{
	public interface IXamarinLocalizationProvider {

		string GetLocalizedTextByName(string key);
	}
}
