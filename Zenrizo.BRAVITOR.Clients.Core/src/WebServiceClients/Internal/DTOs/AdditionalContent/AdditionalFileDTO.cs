/*
 * Carries an additional file's description, URL and visibility as strings and turns them into the
 * client's AdditionalFile model.
 */
using System;
using Zenrizo.BRAVITOR.Common.Core.AdditionalContent;
using AdditionalFileModel = Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.AdditionalFile;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.AdditionalContent
{
    internal class AdditionalFileDTO
    {
        public string Description { get; set; }
        public string Url { get; set; }
        public string Visibility { get; set; }

        public AdditionalFileModel GetAsAdditionalFile()
        {
            // Enum.Parse matches names case-sensitively and throws if Visibility is null or names
            // no member.
            var model = new AdditionalFileModel {Description = Description, Url = Url, Visibility = (AdditionalFileVisibility) Enum.Parse(typeof (AdditionalFileVisibility), Visibility)};
            return model;
        }
    }
}
