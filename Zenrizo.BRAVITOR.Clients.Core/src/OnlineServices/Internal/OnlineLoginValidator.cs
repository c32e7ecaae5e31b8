/*
 * Checks credentials and opens user sessions against the server, turning failures into result
 * values instead of exceptions. CheckLoginDataAsync sends the username and password in a PUT. It
 * chooses the fallback server route or the normal login route from the connection state manager,
 * read fresh on each call. An UnauthorizedAccessException means wrong credentials, and any other
 * exception means the check could not be done. OpenNewSessionWithServerAsync always uses the
 * logging-in client, whatever the fallback state, and reduces its outcome to true or false.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Account;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    class OnlineLoginValidator : IOnlineLoginValidator
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly Infrastructure.ILogger logger;
        private readonly ILoggingInServiceClient loggingInServiceClient;
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly IServiceClient serviceClient;

        public OnlineLoginValidator(ILoggingInServiceClient loggingInServiceClient, IServiceClient serviceClient,
            IConfigurationProvider configurationProvider, IServerConnectionStateManager serverConnectionStateManager,
            Infrastructure.ILogger logger)
        {
            this.loggingInServiceClient = loggingInServiceClient;
            this.serviceClient = serviceClient;
            this.configurationProvider = configurationProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.logger = logger;
        }

        /// <summary>
        /// Success means only that the PUT finished without throwing; no response body is read.
        /// </summary>
        public async Task<LoginResult> CheckLoginDataAsync(string username, string password)
        {
            var loginRequest = new LoginRequest
            {
                Username = username,
                Password = password
            };

            try
            {
                // In fallback mode the plain service client and FallbackLoginUrl are used instead
                // of the logging-in client and LoginUrl.
                if (serverConnectionStateManager.IsFallbackModeActive)
                {
                    await
                        serviceClient.PutToFallbackServerAsync(configurationProvider.GetWebServiceConfiguration().FallbackLoginUrl,
                            loginRequest).ConfigureAwait(false);
                }
                else
                {
                    await
                        loggingInServiceClient.PutAsync(configurationProvider.GetWebServiceConfiguration().LoginUrl, loginRequest)
                            .ConfigureAwait(false);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                // This catch has to come before the general Exception catch, because C# rejects a
                // general catch placed ahead of a more specific one. The log line includes the
                // username and the exception, but not the password.
                logger.InfoFormat("Login for user '{0}' is invalid. Exception: {1}", username, e);
                return new LoginResult
                {
                    Status = LoginStatus.Failed,
                    ErrorType = LoginErrorType.UsernameOrPasswordWrong
                };
            }
            catch (Exception e)
            {
                // Any other exception, from either route, maps to UnableToCheckPassword, so
                // callers can tell it apart from wrong credentials.
                logger.Error("Unable to verify credentials on the server", e);
                return new LoginResult
                {
                    Status = LoginStatus.Failed,
                    ErrorType = LoginErrorType.UnableToCheckPassword
                };
            }
            return new LoginResult {Status = LoginStatus.Successfull};
        }

        public async Task<bool> OpenNewSessionWithServerAsync(string token)
        {
            try
            {
                // The token itself is the request body sent to UserSessionsUrl.
                await
                    loggingInServiceClient.PutAsync(configurationProvider.GetWebServiceConfiguration().UserSessionsUrl,
                        token).ConfigureAwait(false);
                return true;
            }
            catch (Exception e)
            {
                // Every failure is logged and turned into false, so callers never see the
                // exception.
                logger.Error("Unable to open session on the server", e);
                return false;
            }
        }
    }
}
