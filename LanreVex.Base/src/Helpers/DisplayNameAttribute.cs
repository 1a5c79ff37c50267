using System;

namespace LanreVex.Base.Helpers
{
    /// <summary>
    /// A display name read from ResourceType's static property that the given key names.
    /// </summary>
    public class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public DisplayNameAttribute(string resourceKey) : base(resourceKey)
        {
        }

        public Type ResourceType { get; set; }

        public override string DisplayName => (string)ResourceType.GetProperty(DisplayNameValue).GetValue(null);
    }
}
