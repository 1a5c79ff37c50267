/*
 * A typed, named stream with a url, owned by a site. Its tRA_ExchangePackage collection, started
 * empty by the constructor, pairs with each package's stream collection. As a result one stream
 * can relate to many packages and one package to many streams.
 */
namespace LanreVex.DataModel.BusinessEntities
{
    using System;
    using System.Collections.Generic;
    
    public partial class tRA_ExchangeStreams
    {
        public tRA_ExchangeStreams()
        {
            this.tRA_ExchangePackage = new HashSet<tRA_ExchangePackage>();
        }
    
        public int exchange_streams_id { get; set; }
        public System.Guid exchange_streams_uid { get; set; }
        public int site_id { get; set; }
        public System.DateTime creation_time { get; set; }
        public System.DateTime version_time { get; set; }
        public string type { get; set; }
        public string url { get; set; }
        public string name { get; set; }
    
        public virtual tRA_ComSite tRA_ComSite { get; set; }
        public virtual ICollection<tRA_ExchangePackage> tRA_ExchangePackage { get; set; }
    }
}
