/*
 * Models a header record identified by AcKey. It holds dates, worker, car, approval and bank
 * fields, audit stamps, and two numbered groups: AnTrvl01–AnTrvl10 amounts and AcFieldSa–AcFieldSj
 * texts. It owns its THrTrvlItem lines through THrTrvlItems, and each item points back with AcKey
 * and AcKeyNavigation. The class has no behaviour, so every rule about the fields lives in the
 * code that reads or writes them.
 */
using System;
using System.Collections.Generic;


namespace LanreVex.WebApiDomain.Models
{
    public class THrTrvl
    {
        public THrTrvl()
        {
            // Starts with an empty HashSet so items can be added at once. THrTrvlItem does not
            // override Equals, so membership uses reference equality and two distinct items with
            // the same AcKey and AnNo both stay in the set.
            THrTrvlItems = new HashSet<THrTrvlItem>();
        }

        public string AcKey { get; set; }
        public string AcDocType { get; set; }
        public DateTime? AdDate { get; set; }
        public string AcWorker { get; set; }
        public string AcCarRegNo { get; set; }
        public string AcCompanyCar { get; set; }
        public string AcPayer { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserChg { get; set; }
        public string AcDept { get; set; }
        public string AcViacle { get; set; }
        public string AcConfrm { get; set; }
        public DateTime? AdDateCalc { get; set; }
        public int? AnBnkAcctNo { get; set; }
        public string AcCode1 { get; set; }
        public string AcCode2 { get; set; }
        public string AcCode3 { get; set; }
        public string AcRefNo1 { get; set; }
        public string AcRefNo2 { get; set; }
        public string AcApproved { get; set; }
        public int? AnApprovedBy { get; set; }
        public string AcStatus { get; set; }
        public int? AnBnkAcctNoComp { get; set; }
        public string AcPlaceStart { get; set; }
        public string AcPlaceFinish { get; set; }
        public string AcUpnRfcode { get; set; }
        public string AcVersion { get; set; }
        public string AcUpnRfcodeA { get; set; }
        public string AcSumHours { get; set; }
        public string AcPrivatCar { get; set; }
        public int AnQid { get; set; }
        public int? AnjobId { get; set; }
        public string AcFieldSa { get; set; }
        public string AcFieldSb { get; set; }
        public string AcFieldSc { get; set; }
        public string AcFieldSd { get; set; }
        public string AcFieldSe { get; set; }
        public string AcFieldSf { get; set; }
        public string AcFieldSg { get; set; }
        public string AcFieldSh { get; set; }
        public string AcFieldSi { get; set; }
        public string AcFieldSj { get; set; }
        /// <summary>
        /// AnTrvl01–AnTrvl10 and AcFieldSa–AcFieldSj are independent slots; nothing here gives them
        /// meaning or links them.
        /// </summary>
        public decimal? AnTrvl01 { get; set; }
        public decimal? AnTrvl02 { get; set; }
        public decimal? AnTrvl03 { get; set; }
        public decimal? AnTrvl04 { get; set; }
        public decimal? AnTrvl05 { get; set; }
        public decimal? AnTrvl06 { get; set; }
        public decimal? AnTrvl07 { get; set; }
        public decimal? AnTrvl08 { get; set; }
        public decimal? AnTrvl09 { get; set; }
        public decimal? AnTrvl10 { get; set; }
        public string AcViacleType { get; set; }
        public string AcPosted { get; set; }
        public string AcLinkDoc { get; set; }
        public string AcForeignDoc { get; set; }
        public int? AnIrisShow { get; set; }
        public string AcBnkAcctType { get; set; }
        public string AcInsertedFrom { get; set; }
        public string AcVerifyStatus { get; set; }
        /// <summary>
        /// Declaring set before get has no effect; this behaves like every other auto-property.
        /// </summary>
        public string AcKeyView { set; get; }

        /// <summary>
        /// Because it is virtual, the collection can be overridden by a derived type. A data layer
        /// that builds proxy subclasses can use this to load the items on first access; otherwise
        /// it is just the HashSet from the constructor.
        /// </summary>
        public virtual ICollection<THrTrvlItem> THrTrvlItems { get; set; }
    }
}
