using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    /// <summary>
    /// Tells how the Value of a tenant style item should be read.
    /// </summary>
    public enum TenantStyleItemType
    {
        Color,
        ColorWithOpacity,
        String,
    }

    /// <summary>
    /// One key and value pair of tenant styling, typed by Type.
    /// </summary>
    public class TenantStyleItem 
    {
        public String Key { get; set; }

        public String Value { get; set; }

        public TenantStyleItemType Type { get; set; }
    }
}
