using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces
{
    /// <summary>
    /// Stores credentials for different use in system, e.g. structure commands (stores user password) or exchange commands (stores user access token).
    /// Also there are variuos available operations to change or delete user authentication in memory
    /// </summary>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IWebServiceAuthenticationStorage
    {
        /// <summary>
        /// Credentials of the logged-in user, kept in memory so the session can be opened again.
        /// </summary>
        UserCredentials CurrentCredentials { get; set; }

        /// <summary>
        /// Stores the session token received from the server after login.
        /// </summary>
        string CurrentToken { get; set; }

        /// <summary>
        /// Stores the information of online reading session. When this value is true it indicates that
        /// the user is logged onto the system and he is reading the book on server-side web browser simulator (not on the client).
        /// User is logging off automatically after closing the book.
        /// In that case local descramling (unpacking) of the book is not allowed.
        /// </summary>
        /// <remarks>
        /// On client side online reading session information is only useful for online analytics because the client application is forcing
        /// the user to immediately logout when he closes the book.
        /// </remarks>
        bool IsOnlineReadingSession { get; set; }

        /// <summary>
        /// If false, the user will be forced to relogin with new user credentials after client application restart.
        /// Default is true.
        /// </summary>
        bool KeepUserLoggedIn { get; set; }
    }
}
