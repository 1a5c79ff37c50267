/*
 * Plain data holder tying a user id to a database, a localisation, a host IP and a host database,
 * plus the inserting user's number and the insert time.
 */
using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public class TPaSeltatixHostUsers
    {

        public string AcUserId { get; set; }
        public string AcDatabase { get; set; }
        public string AcLocalisation { get; set; }
        public string AcHostIp { get; set; }
        public int AnUserIns { get; set; }
        public DateTime AdTimeIns { get; set; }
        public string AcInHostDb { get; set; }
       
    }
}
