namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.UserProfile 
{
    /// <summary>
    /// Profile fields that the client may change.
    /// </summary>
    internal class SaveUserProfileRequest
    {
        /// <summary>
        /// The default annotation right.
        /// </summary>
        public string DefaultAnnotationRight { get; set; }

        /// <summary>
        /// The first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// The last name.
        /// </summary>
        public string LastName { get; set; }
    }
}
