/*
 * Holds one education entry for a worker as plain properties, mostly strings in code and name
 * pairs such as CodeP and CodePName. No logic ties them together.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeEducation
    {
        public string Worker { get; set; }
        /// <summary>
        /// Id and Qid are separate integers and default to zero when unset.
        /// </summary>
        public int Id { get; set; }
        public string FinishedSchool { get; set; }
        /// <summary>
        /// Nullable, so a missing finish date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DateFinished { get; set; }
        public string Performer { get; set; }
        public string SchoolEducation { get; set; }
        public string ProfEduc { get; set; }
        public string ProfQual { get; set; }
        public string Note { get; set; }
        public string Occup { get; set; }
        public string CodeP { get; set; }
        public string CodePName { get; set; }
        public string ProfQualiLvlCode { get; set; }
        public string ProfQualiLvlName { get; set; }
        public string CodeSrv { get; set; }
        public string CodeSrvName { get; set; }
        public int Qid { get; set; }
        public string CalcFinishedSchool { get; set; }
        public string CalcPoklicnaziv { get; set; }
        public string ProfEducLvl { get; set; }
        public string ProfEducLvlName { get; set; }
        public string ProfQualLvl { get; set; }
        public string ProfQualLvlName { get; set; }
        public string SchoolEducationName { get; set; }
        /// <summary>
        /// Nullable byte, in the range 0 to 255 when set.
        /// </summary>
        public byte? TreineeYr { get; set; }
        public bool Unemployed { get; set; }
        public string TreineeYrName { get; set; }
    }
}
