/*
 * Keeps authentication state in static fields, so every instance shares one set of credentials,
 * one token and both session flags across the process. Credentials and token are read and written
 * under one shared lock, while the two flags are volatile booleans that are read and written
 * without locking. Each property is synchronized separately, so reading two of them does not give
 * one atomic snapshot.
 */
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal
{
    internal class MemoryWebServiceAuthenticationStorage : IWebServiceAuthenticationStorage
    {
        private static UserCredentials currentCredentials;
        private static string currentToken;
        private static volatile bool isOnlineReadingSession;
        private static volatile bool keepLoggedIn;

        /// <summary>
        /// Guards both currentCredentials and currentToken, while the two flags do not use it.
        /// </summary>
        private static readonly object LockObject = new object();

        public UserCredentials CurrentCredentials
        {
            get
            {
                lock (LockObject)
                {
                    if (currentCredentials == null)
                    {
                        return null;
                    }
                    // Returns a copy, so a caller that changes the returned object does not alter
                    // the stored credentials.
                    return new UserCredentials
                    {
                        UserName = currentCredentials.UserName,
                        Password = currentCredentials.Password
                    };
                }
            }
            set
            {
                lock (LockObject)
                {
                    // Assigning null clears the stored credentials. Any other value is copied, so
                    // later changes to the caller's object have no effect here.
                    if (value == null)
                    {
                        currentCredentials = null;
                    }
                    else
                    {
                        currentCredentials = new UserCredentials
                        {
                            Password = value.Password, UserName = value.UserName
                        };
                    }
                }
            }
        }

        public string CurrentToken
        {
            get
            {
                lock (LockObject)
                {
                    // Never returns null, so an unset or cleared token reads as an empty string.
                    // For example, setting null and then reading yields an empty string.
                    return currentToken ?? string.Empty;
                }
            }
            set
            {
                lock (LockObject)
                {
                    // Stores the value exactly as given, including null or whitespace, and the
                    // getter above maps null to empty.
                    currentToken = value;
                }
            }
        }

        public bool IsOnlineReadingSession
        {
            get
            {
                return isOnlineReadingSession;
            }
            set
            {
                isOnlineReadingSession = value;
            }
        }

        public bool KeepUserLoggedIn
        {
            get
            {
                return keepLoggedIn;
            }
            set
            {
                keepLoggedIn = value;
            }
        }
    }
}
