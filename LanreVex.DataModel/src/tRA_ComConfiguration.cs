/*
 * A named text setting grouped by configuration_group and belonging to a site, with a nullable
 * device_id next to a tRA_RefPosDevice reference.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    
    public partial class tRA_ComConfiguration
    {
        public int configuration_id { get; set; }
        public int site_id { get; set; }
        public Nullable<int> device_id { get; set; }
        public string name { get; set; }
        public string configuration_group { get; set; }
        public string description { get; set; }
        /// <summary>
        /// The value is held only as text, so numeric or boolean settings must be parsed by whoever
        /// reads them.
        /// </summary>
        public string text_value { get; set; }
        public System.DateTime version_uts { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
    }
}
