/*
 * Signs a user in either from entered credentials or from a stored session, then switches the
 * app's user context and opens a server session. Both paths follow the same sequence: fetch the
 * user's profile, hand it to the context coordinator, set the stay-signed-in flag in the
 * authentication storage, and run the open-session job immediately. If switching the context
 * throws, the attempt ends as Failed before the flag or the job is touched. A failure of the job
 * is only logged and does not change the result.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class LoginService : ILoginService
    {
        private readonly IBackgroundJobRunner backgroundJobRunner;
        private readonly ILogger logger;
        private readonly ILoginValidator loginValidator;
        /// <summary>
        /// Holds the session saved from an earlier sign-in; only AutoLoginAsync reads it, and
        /// nothing in this class writes it.
        /// </summary>
        private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;
        private readonly IUserContextChangeCoordinator userContextChangeCoordinator;
        private readonly IUserProfileProvider userProfileProvider;
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        public LoginService(IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage, ILoginValidator loginValidator, IUserProfileProvider userProfileProvider, IUserContextChangeCoordinator userContextChangeCoordinator, IWebServiceAuthenticationStorage webServiceAuthenticationStorage, IBackgroundJobRunner backgroundJobRunner, ILogger logger)
        {
            this.persistedUserSessionStorage = persistedUserSessionStorage;
            this.loginValidator = loginValidator;
            this.userContextChangeCoordinator = userContextChangeCoordinator;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.backgroundJobRunner = backgroundJobRunner;
            this.logger = logger;
            this.userProfileProvider = userProfileProvider;
        }

#pragma warning disable SA1502 // ElementMustNotBeOnSingleLine
        /// <summary>
        /// Credentials are checked first; only the status Successfull leads on to loading the
        /// profile, switching the user context and opening the session.
        /// </summary>
        public async Task<LoginResult> LoginAsync(string username, string password, bool keepUserLoggedIn) {
#pragma warning restore SA1502 // ElementMustNotBeOnSingleLine
            var loginResult = await this.loginValidator.CheckLoginDataAsync(username, password);

            if (loginResult.Status == LoginStatus.Successfull)
            {
                // The profile is looked up by the name as entered; an exception here is not caught
                // and reaches the caller.
                var userProfile = await this.userProfileProvider.GetUserProfileAsync(username).ConfigureAwait(false);

                try
                {
                    this.userContextChangeCoordinator.LoginNewUser(userProfile);
                }
                catch (System.Exception exception)
                {
                    this.logger.Error("Error while creating UserContext while autologin process. Autologin is not possible.", exception);

                    // A failed context switch ends the attempt here as Failed, so KeepUserLoggedIn
                    // keeps its previous value and no session is opened.
                    return new LoginResult() { Status = LoginStatus.Failed };
                }

                this.webServiceAuthenticationStorage.KeepUserLoggedIn = keepUserLoggedIn;
                // Run only after context and stay-signed-in are set, so the job runs for the new
                // user.
                await this.OpenSessionAsync().ConfigureAwait(false);
            }

            // The validator's own result is returned, so a failed check passes its status through
            // untouched, and success is still reported if opening the session failed.
            return loginResult;
        }

        public async Task<LoginResult> AutoLoginAsync()
        {
            var persistedUserSession = await this.persistedUserSessionStorage.LoadAsync().ConfigureAwait(false);
            // Auto sign-in needs a saved session with a non-empty token; the saved user name picks
            // the profile, and the token's value is not used further in this method.
            if (persistedUserSession != null && !string.IsNullOrEmpty(persistedUserSession.AuthenticationToken))
            {
                var userProfile = await this.userProfileProvider.GetUserProfileAsync(persistedUserSession.UserName).ConfigureAwait(false);

                try
                {
                    this.userContextChangeCoordinator.LoginNewUser(userProfile);
                }
                catch (System.Exception exception)
                {
                    this.logger.Error("Error while creating UserContext while autologin process. Autologin is not possible.", exception);

                    return new LoginResult() { Status = LoginStatus.Failed };
                }

                // Unlike in LoginAsync, the flag is set to true unconditionally.
                this.webServiceAuthenticationStorage.KeepUserLoggedIn = true;
                await this.OpenSessionAsync().ConfigureAwait(false);

                // Success is reported once the context is switched, whatever the open-session job
                // did.
                return new LoginResult() { Status = LoginStatus.Successfull };
            }

            return new LoginResult() { Status = LoginStatus.Failed };
        }

        /// <summary>
        /// Opens the server session of the user just logged in and waits for it, so the token is
        /// stored before the next screen calls the server; a failure is only logged.
        /// </summary>
        private async Task OpenSessionAsync()
        {
            try
            {
                // Because the immediate run is awaited, both sign-in methods wait for the job
                // before they return.
                await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(OpenSessionJob)).ConfigureAwait(false);
            }
            catch (System.Exception exception)
            {
                this.logger.Error("Error while opening the session with the server after the login.", exception);
            }
        }
    }
}
