/*
 * Holds one URL pattern string for each linked page: book download, contact, FAQ, forgotten
 * password, news, privacy statement and registration. Nothing here formats or validates the
 * patterns.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class OnlineReaderUrlConfiguration
    {
        public String BookDownloadUrlPattern { get; set; }

        public String ContactUrlPattern { get; set; }

        public String FaqUrlPattern { get; set; }

        public String ForgotPasswordUrlPattern { get; set; }

        public String NewsUrlPattern { get; set; }

        public String PrivacyStatementUrlPattern { get; set; }

        public String RegistrationUrlPattern { get; set; }
    }
}
