/*
 * Response that lists the user's book licenses, each one a BookLicenseInfoDTO.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookLicenses
{
    internal class GetBookLicensesResponse
    {
        /// <summary>
        /// The user licenses
        /// </summary>
        public IEnumerable<BookLicenseInfoDTO> UserLicenses { get; set; }
    }
}
