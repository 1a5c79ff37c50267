/*
 * A typed, named package with a note, a document number and reference, and creation and version
 * times, owned by a site. It also refers to a tRA_SetSubj and a tRA_RefPosDevice. Its
 * tRA_ExchangeStreams collection pairs with the stream's own tRA_ExchangePackage collection.
 * Neither class has a key field for the other, so the two collections together form a many-to-many
 * link.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_ExchangePackage
    {
        public tRA_ExchangePackage()
        {
            this.tRA_ExchangeStreams = new HashSet<tRA_ExchangeStreams>();
            // tRA_Move1 holds tRA_Move rows. Both collections start empty here so they can be
            // filled without null checks.
            this.tRA_Move1 = new HashSet<tRA_Move>();
        }
    
        public int exchange_package_id { get; set; }
        public System.Guid exchange_package_uid { get; set; }
        public int site_id { get; set; }
        public System.DateTime creation_time { get; set; }
        public System.DateTime version_time { get; set; }
        public string type { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        /// <summary>
        /// These two flags are nullable bools, so each has three states and null is not false. Test
        /// with == true rather than reading .Value.
        /// </summary>
        public Nullable<bool> sync_to_pantheon { get; set; }
        public Nullable<bool> pantheon_received { get; set; }
        public Nullable<int> partner_id { get; set; }
        /// <summary>
        /// document_num is a non-nullable int, so an unassigned package reads 0.
        /// </summary>
        public int document_num { get; set; }
        public string document_ref { get; set; }
        public Nullable<int> device_id { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual tRA_SetSubj tRA_SetSubj { get; set; }
        public virtual ICollection<tRA_ExchangeStreams> tRA_ExchangeStreams { get; set; }
        public virtual ICollection<tRA_Move> tRA_Move1 { get; set; }
        public virtual tRA_RefPosDevice tRA_RefPosDevice { get; set; }
    }
}
