/*
 * Key and value string pair tagged with a TenantStyleItemType; it has no behavior.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class TenantStyleItem 
    {
        public String Key { get; set; }

        public String Value { get; set; }

        public TenantStyleItemType Type { get; set; }
    }
}
