using System;

namespace LanreVex.WebApiDomain.MasterModels
{
    public partial class TPaSeltatixHostUsers
    {
        public string AcUserId { get; set; }
        public string AcDatabase { get; set; }
        public string AcLocalisation { get; set; }
        public string AcHostIp { get; set; }
        public int AnUserIns { get; set; }
        /// <summary>
        /// Local server time at insert, taken from DateTime.Now when the row is added by
        /// TPaSeltatixHostUsersManager.
        /// </summary>
        public DateTime AdTimeIns { get; set; }
        /// <summary>
        /// TPaSeltatixHostUsersManager always writes "F" here.
        /// </summary>
        public string AcInHostDb { get; set; }
    }
}
