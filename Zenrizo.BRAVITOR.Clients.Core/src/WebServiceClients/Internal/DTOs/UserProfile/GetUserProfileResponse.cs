using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.UserProfile
{
    /// <summary>
    /// Profile of the logged-in user. IsTrainer is kept only for older Reader versions.
    /// </summary>
    internal class GetUserProfileResponse
    {
        /// <summary>
        /// The default Annotation Rights.
        /// </summary>
        public string DefaultAnnotationRight { get; set; }

        /// <summary>
        /// The username of the user. This is the login name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The first name of the user.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// The last name of the user.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether this user is a trainer, which can view other users annotations of a book.
        /// </summary>
        [Obsolete("This can be removed once we forbid/disable old Reader versions where it was needed")]
        public bool IsTrainer { get; set; }
    }
}
