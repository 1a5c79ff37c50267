/*
 * Permission codes as string constants, two access-level enums, and two named arrays of codes that
 * GetPermissions returns by key. The arrays and the lookup dictionary are static fields, so they
 * are built once when the class is first used and then shared by every caller. Most constants hold
 * a string equal to their own name, but a few do not, and some constants appear in neither array.
 * Any code that compares a user's permissions against these values depends on the exact string,
 * including its letter case.
 */
using System.Collections.Generic;
namespace LanreVex.WebApi.Contracts.Enums
{
    /// <summary>
    /// Static class, so every member is reached through the type name and no instance exists.
    /// </summary>
    public static class Permissions
    {
        /// <summary>
        /// Not listed in DefaultPermissions or PermissionsCM, so GetPermissions never returns it.
        /// </summary>
        public const string CATEGORY_CUD = "CATEGORY_CUD";
        /// <summary>
        /// Values rise from None (0) to Delete (3), and default(DocumentPermission) is None. Each
        /// named level here is one higher than the level of the same name in PermissionLevel, for
        /// example Read is 1 here and 0 there.
        /// </summary>
        public enum DocumentPermission
        {
            None = 0,
            Read = 1,
            Write = 2,
            Delete = 3
        }

        /// <summary>
        /// default(PermissionLevel) is Read (0), not a "no access" value, so an unset field of this
        /// type reads as Read.
        /// </summary>
        public enum PermissionLevel
        {
            // normal enums:
            Read = 0,
            Write = 1,
            Delete = 2,
            // owner:
            OwnerRead = 3,
            /// <summary>
            /// Each owner level is its plain level plus 3: Read 0 maps to OwnerRead 3, Write 1 maps
            /// to OwnerWrite 4, and Delete 2 maps to OwnerDelete 5.
            /// </summary>
            OwnerWrite = 4,
            OwnerDelete = 5
        }

        /// <summary>
        /// This group of codes is all listed in DefaultPermissions.
        /// </summary>
        public const string PANTHEON = "PANTHEON";
        public const string PROMETIZDPOS = "PROMETIZDPOS";
        public const string SIFMNEMODOCS = "SIFMNEMODOCS";
        public const string SIFMNEMODOCSFILES = "SIFMNEMODOCSFILES";
        public const string SIFMNEMODOCSLNK = "SIFMNEMODOCSLNK";
        public const string SIFMNEMODOCTRASH = "SIFMNEMODOCTRASH";

        public const string PROMETIZD = "PROMETIZD";
        public const string SIF = "SIF";
        public const string DENARPOROCILA = "DENARPOROCILA";
        public const string PROMETPREGLEDZALOGE = "PROMETPREGLEDZALOGE";
        public const string PROMETOBRIZDRAC = "PROMETOBRIZDRAC";
        public const string DENAROBRACODPPOST = "DENAROBRACODPPOST";
        public const string DENAROBRACSTRODPPOST = "DENAROBRACSTRODPPOST";
        public const string DENAROBRACKONTOK = "DENAROBRACKONTOK";
        public const string DENAROBRACBILANCA = "DENAROBRACBILANCA";
        public const string SIFPROG = "SIFPROG";
        /// <summary>
        /// Listed in PermissionsCM but not in DefaultPermissions.
        /// </summary>
        public const string SIFPROGUSERNAST = "SIFPROGUSERNAST";

        public const string TODO = "TODO";
        public const string HRKE = "HRKE";
        public const string PROMET = "PROMET";
        public const string DENARPOTNAL = "DENARPOTNAL";
        public const string DENARPOTNALPOTNAL = "DENARPOTNALPOTNAL";
        public const string DENARPOTNALIZPISI = "DENARPOTNALIZPISI";
        public const string DENARPOTNALPOTNALAKONTPN = "DENARPOTNALPOTNALAKONTPN";
        public const string DENARPOTNALPOTNALIZPLAC = "DENARPOTNALPOTNALIZPLAC";
        public const string DENARPOTNALPOTNALLIKVID = "DENARPOTNALPOTNALLIKVID";
        public const string DENARPNSSPOTNALAKONTPN = "DENARPNSSPOTNALAKONTPN";
        public const string DENARPNSSPOTNALIZPLAC = "DENARPNSSPOTNALIZPLAC";
        public const string DENARPNSSPOTNALLIKVID = "DENARPNSSPOTNALLIKVID";
        public const string DENARPNSS = "DENARPNSS";
        public const string DENARPNSSIZPISI = "DENARPNSSIZPISI";
        public const string HRSIFTRVLVOZILA = "HRSIFTRVLVOZILA";
        public const string DENARBLG = "DENARBLG";
        public const string DENARBLGPRE = "DENARBLGPRE";
        public const string DENARBLGIZD = "DENARBLGIZD";
        public const string DENARBLGOBR = "DENARBLGOBR";
        public const string DENARLIKVIR = "DENARLIKVIR";
        public const string PROMETPRENOS = "PROMETPRENOS";
        /// <summary>
        /// The constant's value is a different, longer string than its name, and only the value is
        /// stored in the arrays and compared.
        /// </summary>
        public const string GDPR_PERS_DATA = "SIFPARTSUBJDELAVTOGDPRPERSDATA";
        public const string POSZAKLJBLAG = "POSZAKLJBLAG";
        public const string SIFPART = "SIFPART";
        public const string SIFPARTSUBJ = "SIFPARTSUBJ";
        public const string SIFPARTPOSTA = "SIFPARTPOSTA";
        public const string SIFART = "SIFART";
        public const string SIFARTMS = "SIFARTMS";
        public const string SIFARTKLASIF = "SIFARTKLASIF";
        public const string SIFARTVRSTAMS = "SIFARTVRSTAMS";
        public const string SIFARTEM = "SIFARTEM";
        public const string SIFDENARTARST = "SIFDENARTARST";
        public const string SIFDENARNACPLAC = "SIFDENARNACPLAC";
        public const string SIFPROGTEKSTIZJ = "SIFPROGTEKSTIZJ";
        public const string SIFPROGNACDOST = "SIFPROGNACDOST";
        public const string SIFDOCTYPETEXT = "SIFDOCTYPETEXT";
        public const string SIFARTMSKOS = "SIFARTMSKOS";
        public const string PROMETIZDDOK = "PROMETIZDDOK";
        public const string PROMETIZDINT = "PROMETIZDINT";
        public const string PROMETIZDDOK1 = "PROMETIZDDOK1";
        public const string PROMETIZDZBIR = "PROMETIZDZBIR";
        public const string HRKEDELAVCI = "HRKEDELAVCI";
        public const string HRKEDELAVCISS = "HRKEDELAVCISS";
        public const string HRKEDELAVCIPODATKIO = "HRKEDELAVCIPODATKIO";
        public const string HRKEDELAVCIPODATKIOPLACEOCEN = "HRKEDELAVCIPODATKIOPLACEOCEN";
        public const string HRKEDLVCPODATKIO = "HRKEDLVCPODATKIO";
        public const string HRKEDLVCPODATKIOOSNOVNI = "HRKEDLVCPODATKIOOSNOVNI";
        public const string HRKEDLVCPODATKIOPLACEPARAM = "HRKEDLVCPODATKIOPLACEPARAM";

        public const string HRKEDELAVCIPODATKIOOSNOVNI = "HRKEDELAVCIPODATKIOOSNOVNI";
        public const string HRKEDELAVCIPODATKIODELMESTO = "HRKEDELAVCIPODATKIODELMESTO";
        public const string HRKEDELAVCIPODATKIOPLACEPARAM = "HRKEDELAVCIPODATKIOPLACEPARAM";
        public const string HRKEDLVCPODATKIODELMESTO = "HRKEDLVCPODATKIODELMESTO";
        public const string HRKEDELAVCIPODATKIOPLACEOSOC = "HRKEDELAVCIPODATKIOPLACEOSOC";
        public const string HRKEDELAVCIPODATKIOPLACEPAROD = "HRKEDELAVCIPODATKIOPLACEPAROD";
        public const string HRKEDLVCPODATKIOPLACEOSOC = "HRKEDLVCPODATKIOPLACEOSOC";
        public const string HRKEDLVCPODATKIOPLACEOCEN = "HRKEDLVCPODATKIOPLACEOCEN";
        public const string HRKEDLVCPODATKIOPLACEOCENKRIT = "HRKEDLVCPODATKIOPLACEOCENKRIT";
        public const string HRKEDLVCIZOBRAZBA = "HRKEDLVCIZOBRAZBA";
        public const string HRKEDELAVCIIZOBRAZBA = "HRKEDELAVCIIZOBRAZBA";
        public const string HRKEDLVCNOTE = "HRKEDLVCNOTE";
        public const string HRKEDELAVCINOTE = "HRKEDELAVCINOTE";

        public const string PROMETPRE = "PROMETPRE";
        public const string PROMETPREDOK = "PROMETPREDOK";
        public const string PROMETPREINT = "PROMETPREINT";
        public const string PROMETPREZBIR = "PROMETPREZBIR";
        public const string PROMETINVENTURA = "PROMETINVENTURA";
        public const string PROMETSPRCENE = "PROMETSPRCENE";
        public const string PROMETOBRIZDEMBAL = "PROMETOBRIZDEMBAL";
        public const string NAROC = "NAROC";
        public const string NAROCKUP = "NAROCKUP";
        public const string NAROCDOB = "NAROCDOB";
        /// <summary>
        /// HRKEDELAVCIDELCAS is not in either array, although its PLAN and DEJ variants are.
        /// </summary>
        public const string HRKEDELAVCIDELCAS = "HRKEDELAVCIDELCAS";
        public const string HRKEDELAVCIDELCASPLAN = "HRKEDELAVCIDELCASPLAN";
        public const string HRKEDELAVCIDELCASDEJ = "HRKEDELAVCIDELCASDEJ";
        public const string HRKEDELAVCIDOPUST = "HRKEDELAVCIDOPUST";
        public const string HRKEDELAVCIDOPUSTPODATKI = "HRKEDELAVCIDOPUSTPODATKI";
        public const string HRKEDELAVCIDOPUSTPREGLED = "HRKEDELAVCIDOPUSTPREGLED";
        public const string HRKEDELAVCIDOPUSTPODATKIBRISI = "HRKEDELAVCIDOPUSTPODATKIBRISI";
        public const string HRKEDELAVCIZAHTEVKI = "HRKEDELAVCIZAHTEVKI";
        public const string HRKEDELAVCIPODATKIODELKNJ = "HRKEDELAVCIPODATKIODELKNJ";
        public const string HRKEDELAVCIPODATKIODC = "HRKEDELAVCIPODATKIODC";
        public const string HRKEDELAVCIPODATKIOKNJRAZ = "HRKEDELAVCIPODATKIOKNJRAZ";
        public const string HRKEDLVCZAHTEVKI = "HRKEDLVCZAHTEVKI";
        /// <summary>
        /// HRKEDLVCDELCAS is likewise absent from both arrays, while its PLAN and DEJ variants are
        /// listed.
        /// </summary>
        public const string HRKEDLVCDELCAS = "HRKEDLVCDELCAS";
        public const string HRKEDLVCDELCASPLAN = "HRKEDLVCDELCASPLAN";
        public const string HRKEDLVCDOPUST = "HRKEDLVCDOPUST";
        public const string HRKEDLVCDOPUSTPODATKI = "HRKEDLVCDOPUSTPODATKI";
        public const string HRKEDLVCDOPUSTPREGLED = "HRKEDLVCDOPUSTPREGLED";
        public const string HRKEDLVCDOPUSTPODATKIBRISI = "HRKEDLVCDOPUSTPODATKIBRISI";
        public const string HRKEDLVCDELCASDEJ = "HRKEDLVCDELCASDEJ";
        public const string HRKEDLVCPODATKIODELKNJ = "HRKEDLVCPODATKIODELKNJ";
        public const string HRKEDLVCPODATKIODC = "HRKEDLVCPODATKIODC";
        public const string HRKEDLVCPODATKIOKNJRAZ = "HRKEDLVCPODATKIOKNJRAZ";
        public const string PROMETIZDAVANS = "PROMETIZDAVANS";
        public const string PROMETPREAVANS = "PROMETPREAVANS";
        public const string PROMETZAL = "PROMETZAL";
        public const string PROIZ = "PROIZ";
        /// <summary>
        /// The value "SIFDASH" differs from the name DASHBOARD.
        /// </summary>
        public const string DASHBOARD = "SIFDASH";
        public const string DENAR = "DENAR";
        public const string HRDOP = "HRDOP";
        public const string HRDOPNOVDOP = "HRDOPNOVDOP";
        public const string HRDOPBRIDOP = "HRDOPBRIDOP";

        /// <summary>
        /// These codes are in DefaultPermissions only, not in PermissionsCM.
        /// </summary>
        public const string HFDAILYPLAN = "HFDAILYPLAN";
        public const string HFPROOBDIZD = "HFPROOBDIZD";
        public const string HFPROOBDMAT = "HFPROOBDMAT";
        public const string HFPRODREGOPER = "HFPRODREGOPER";
        public const string HFPRODREGOPERPOST = "HFPRODREGOPERPOST";
        public const string HFPROAOD = "HFPROAOD";

        public const string HRKEDLVCZDRAVSTVENO = "HRKEDLVCZDRAVSTVENO";
        public const string HRKEDELAVCIZDRAVSTVENO = "HRKEDELAVCIZDRAVSTVENO";
        public const string HRKEDELAVCIZDRAVSTVENOINVALID = "HRKEDELAVCIZDRAVSTVENOINVALID";
        public const string HRKEDLVCZDRAVSTVENOINVALID = "HRKEDLVCZDRAVSTVENOINVALID";
        public const string HRKEDLVCZDRAVSTVENOZDRPREG = "HRKEDLVCZDRAVSTVENOZDRPREG";
        public const string HRKEDELAVCIZDRAVSTVENOZDRPREG = "HRKEDELAVCIZDRAVSTVENOZDRPREG";

        public const string HRKEDLVCPODATKIOTUJCI = "HRKEDLVCPODATKIOTUJCI";
        public const string HRKEDELAVCIPODATKIOTUJCI = "HRKEDELAVCIPODATKIOTUJCI";

        public const string HRKEDLVCPODATKIOGEOFENCING = "HRKEDLVCPODATKIOGEOFENCING";
        public const string HRKEDELAVCIPODATKIOGEOFENCING = "HRKEDELAVCIPODATKIOGEOFENCING";

        // COSTCONTROL RELATED
        public const string PROMETIZDPRODKALK = "PROMETIZDPRODKALK";
        public const string PROMETPRENABKALK = "PROMETPRENABKALK";
        public const string NAROCKUPKALK = "NAROCKUPKALK";
        public const string NAROCDOBKALK = "NAROCDOBKALK";

        // COSTCONTROL USER RELATED...
        public const string KADEVIDCASA = "KADEVIDCASA";

        // WORKING HOURS USER RELATED...
        public const string HRSIF = "HRSIF";
        public const string HRSIFURA = "HRSIFURA";
        public const string HRSIFURADELOVNICAS = "HRSIFURADELOVNICAS";
        /// <summary>
        /// The value is mixed case ("HRSifKol"), unlike the all-caps name. An ordinal or default
        /// string comparison against "HRSIFKOL" does not match it.
        /// </summary>
        public const string HRSIFKOL = "HRSifKol";
        public const string HRSIFOPRAVILA = "HRSIFOPRAVILA";
        public const string HRSIFDELMESTO = "HRSIFDELMESTO";
        public const string HRSIFTRVLDNEVNICE = "HRSIFTRVLDNEVNICE";
        public const string HRSIFGEOFENCING = "HRSIFGEOFENCING";

        public const string HRKOLEDARPOD = "HRKOLEDARPOD";

        /// <summary>
        /// readonly only fixes the array reference; its elements can still be overwritten by any
        /// caller, and that change would affect every later lookup. CATEGORY_CUD, SIFPROGUSERNAST,
        /// HRKEDELAVCIDELCAS and HRKEDLVCDELCAS are not in this list.
        /// </summary>
        public static readonly string[] DefaultPermissions = new string[] {
            PANTHEON,
            SIFPROG,
            PROMETIZDPOS,
            DENAR,
            SIFMNEMODOCS,
            SIFMNEMODOCSFILES,
            SIFMNEMODOCSLNK,
            SIFMNEMODOCTRASH,
            TODO,
            POSZAKLJBLAG,
            SIF,
            DENARPOROCILA,
            PROMETPREGLEDZALOGE,
            PROMETOBRIZDRAC,
            DENAROBRACODPPOST,
            DENAROBRACSTRODPPOST,
            DENAROBRACKONTOK,
            DENAROBRACBILANCA,
            PROMET,
            GDPR_PERS_DATA,
            SIFPART,
            SIFPARTSUBJ,
            SIFPARTPOSTA,
            SIFART,
            SIFARTMS,
            SIFDENARTARST,
            SIFDENARNACPLAC,
            SIFARTKLASIF,
            SIFARTMSKOS,
            SIFARTVRSTAMS,
            SIFARTEM,
            SIFPROGTEKSTIZJ,
            SIFPROGNACDOST,
            SIFDOCTYPETEXT,
            PROMETIZD,
            PROMETIZDDOK,
            PROMETIZDDOK1,
            PROMETIZDINT,
            PROMETIZDZBIR,
            PROMETOBRIZDEMBAL,
            PROMETPRE,
            PROMETPREDOK,
            PROMETPREINT,
            PROMETPREZBIR,
            DENARPOTNAL,
            DENARPOTNALPOTNAL,
            DENARPOTNALIZPISI,
            DENARPNSS,
            DENARPNSSIZPISI,
            DENARPOTNALPOTNALAKONTPN,
            DENARPOTNALPOTNALIZPLAC,
            DENARPOTNALPOTNALLIKVID,
            DENARPNSSPOTNALAKONTPN,
            DENARPNSSPOTNALIZPLAC,
            DENARPNSSPOTNALLIKVID,
            DENARLIKVIR,
            HRSIFTRVLVOZILA,
            PROIZ,
            HRKEDELAVCIDELCASPLAN,
            HRKEDELAVCIDELCASDEJ,
            HRKEDELAVCIDOPUST,
            HRKEDELAVCIDOPUSTPODATKI,
            HRKEDELAVCIDOPUSTPREGLED,
            HRKEDELAVCIDOPUSTPODATKIBRISI,
            HRKEDELAVCIZAHTEVKI,
            HRKEDLVCZAHTEVKI,
            HRKEDLVCDELCASPLAN,
            HRKEDLVCDELCASDEJ,
            HRKEDLVCDOPUST,
            HRKEDLVCDOPUSTPODATKI,
            HRKEDLVCDOPUSTPREGLED,
            HRKEDLVCDOPUSTPODATKIBRISI,
            HRKEDELAVCIPODATKIOPLACEPAROD,
            HRKEDELAVCIPODATKIOPLACEOCEN,
            HRKEDELAVCIPODATKIOPLACEOSOC,
            HRKEDLVCPODATKIODELMESTO,
            HRKEDLVCPODATKIO,
            HRKEDELAVCIPODATKIO,
            HRKEDLVCPODATKIOOSNOVNI,
            HRKEDLVCPODATKIOPLACEPARAM,
            HRKEDELAVCIPODATKIOOSNOVNI,
            HRKEDELAVCIPODATKIODELMESTO,
            HRKEDELAVCIPODATKIOPLACEPARAM,
            HRKEDLVCPODATKIOPLACEOSOC,
            HRKEDLVCPODATKIOPLACEOCEN,
            HRKEDLVCPODATKIOPLACEOCENKRIT,
            HRKEDELAVCIPODATKIODELKNJ,
            HRKEDLVCPODATKIODELKNJ,
            HRKEDELAVCIPODATKIODC,
            HRKEDLVCPODATKIODC,
            HRKEDELAVCIPODATKIOKNJRAZ,
            HRKEDLVCPODATKIOKNJRAZ,
            HRKEDLVCNOTE,
            HRKEDELAVCINOTE,
            HRKE,
            HRKEDELAVCI,
            HRKEDELAVCISS,
            HRKEDLVCIZOBRAZBA,
            HRKEDELAVCIIZOBRAZBA,
            HRDOP,
            HRDOPNOVDOP,
            HRDOPBRIDOP,
            DENARBLG,
            DENARBLGIZD,
            DENARBLGOBR,
            DENARBLGPRE,
            PROMETPRENOS,
            PROMETINVENTURA,
            PROMETSPRCENE,
            NAROC,
            NAROCKUP,
            NAROCDOB,
            PROMETIZDAVANS,
            PROMETPREAVANS,
            PROMETZAL,
            DASHBOARD,
            HFDAILYPLAN,
            HFPROOBDIZD,
            HFPROOBDMAT,
            HFPRODREGOPER,
            HFPRODREGOPERPOST,
            HFPROAOD,
            HRKEDLVCZDRAVSTVENO,
            HRKEDELAVCIZDRAVSTVENO,
            HRKEDELAVCIZDRAVSTVENOINVALID,
            HRKEDLVCZDRAVSTVENOINVALID,
            HRKEDLVCZDRAVSTVENOZDRPREG,
            HRKEDELAVCIZDRAVSTVENOZDRPREG,
            HRKEDLVCPODATKIOTUJCI,
            HRKEDELAVCIPODATKIOTUJCI,
            HRKEDLVCPODATKIOGEOFENCING,
            HRKEDELAVCIPODATKIOGEOFENCING,
            PROMETIZDPRODKALK,
            PROMETPRENABKALK,
            NAROCKUPKALK,
            NAROCDOBKALK,
            KADEVIDCASA,
            HRSIF,
            HRSIFURA,
            HRSIFURADELOVNICAS,
            HRSIFKOL,
            HRSIFOPRAVILA,
            HRSIFDELMESTO,
            HRSIFTRVLDNEVNICE,
            HRSIFGEOFENCING,
            HRKOLEDARPOD
        };
        /// <summary>
        /// A smaller set drawn mostly from DefaultPermissions. SIFPROGUSERNAST is the one entry
        /// here that DefaultPermissions lacks, so neither array is a subset of the other.
        /// </summary>
        public static readonly string[] PermissionsCM = new string[]
        {
            HRKEDELAVCI, HRKEDELAVCIPODATKIO, HRKEDELAVCISS, HRKEDLVCPODATKIO, HRKE,
            HRKEDELAVCIDELCASPLAN, HRKEDELAVCIDELCASDEJ, HRKEDELAVCIDOPUSTPODATKI,  HRKEDELAVCIDOPUSTPREGLED,
            HRKEDELAVCIDOPUSTPODATKIBRISI,  HRKEDELAVCIZAHTEVKI,
            HRKEDLVCDELCASPLAN, HRKEDLVCDELCASDEJ, HRKEDLVCDOPUSTPODATKI, HRKEDLVCDOPUSTPREGLED,
            HRKEDLVCDOPUSTPODATKIBRISI, HRKEDLVCZAHTEVKI, DENARPOTNAL, DENARPNSS, SIFMNEMODOCSFILES, HRSIFTRVLVOZILA, TODO, SIF, SIFPROGUSERNAST
        };

        /// <summary>
        /// Static initializers run in textual order, so both arrays already exist when this
        /// dictionary is built. If this field were moved above them, the dictionary would store
        /// null for both keys.
        /// </summary>
        static readonly Dictionary<string, string[]> PermissionDictionary = new Dictionary<string, string[]>
        {
            { "DefaultPermissions", DefaultPermissions },
            { "PermissionsCM", PermissionsCM },
        };

        /// <summary>
        /// Looks a key up with the dictionary's default comparer, so the match is exact and
        /// case-sensitive: "DefaultPermissions" works, while "defaultpermissions" throws
        /// KeyNotFoundException and null throws ArgumentNullException. It returns the shared array,
        /// not a copy.
        /// </summary>
        public static string[] GetPermissions(string permissionKey) { return PermissionDictionary[permissionKey]; }
    }
}
