/*
 * Plain user profile: first and last name, user name, and the default annotation right as a
 * string. DefaultLanguage carries an Obsolete attribute.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo
{
    public class UserProfile
    {
        public string DefaultAnnotationRight { get; set; }

        [Obsolete("should be no longer used. Don't know why we need it in the first place.")]
        public string DefaultLanguage { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

    }
}
