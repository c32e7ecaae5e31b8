using System;

namespace Galnevo.Android.BaseMvvm
{
    /// <summary>
    /// Maps a view field to a layout resource id; several may be put on one field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FindViewAttribute : Attribute
    {
        public FindViewAttribute(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; set; }
    }
}
