using System;

namespace Galnevo.Android.BaseMvvm
{
    /// <summary>
    /// Maps a view property to a layout resource id; several may be put on one property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class FindViewAttribute : Attribute
    {
        public FindViewAttribute(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; set; }
    }
}
