/*
 * Carries a username, password and keep-signed-in flag on top of BaseArguments.
 */
using Galnevo.PCL.BaseMvvm;

namespace Galnevo.PCL.Parameters
{
    public class LanguageArguments: BaseArguments
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool KeepMeSignedIn { get; set; }
    }

}
