/*
 * Reads and changes person records through an Entity Framework context: a filtered and paged
 * search, lookups by worker code, row id or user id, and create, update, deactivate, delete and
 * photo changes. The write methods only mark entities in the change tracker and never save the
 * context, so the caller must save. A payroll report for one worker is built from the stored
 * procedure's four result sets: earnings and contributions are sorted into lists and totals, and
 * custom fields from a second procedure are appended. VAT checks, identification checks, worker
 * renaming and id generation go through SpCall, mostly with SQL text loaded by resource name. A
 * 13-digit personal number is parsed in memory to check its date and check digit and to derive
 * birthday, country code and a female flag.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.Rw;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Models.En;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// DbEntitySet, Context, the multi-argument Get overload and RecordEvent are not declared here,
    /// so they come from the GDPRManager base set up with the context in the constructor.
    /// </summary>
    public class ThrPrsnManager : GDPRManager<THrPrsn>, IThrPrsnManager
    {
        /// <summary>
        /// Used only by GetAutoIds, to log when the id query returns no row.
        /// </summary>
        private readonly ITPAsysLogEventManager _tPAsysLogEventManager;

        public ThrPrsnManager(PantheonDbContext context,
            ITPAsysLogEventManager tPAsysLogEventManager) : base(context)
        {
            _tPAsysLogEventManager = tPAsysLogEventManager;
        }

        /// <summary>
        /// Explicit interface implementations such as this one can be called only through an
        /// IThrPrsnManager reference, not on a ThrPrsnManager variable.
        /// </summary>
        IQueryable<THrPrsn> IThrPrsnManager.Get()
        {
            return DbEntitySet;
        }

        PagedResult<THrPrsn> IThrPrsnManager.Get(EmployeePagedRequest data)
        {
            List<string> workersFromStatuses = new List<string>();

            // The worker list stays empty unless at least one status is requested; with a non-null
            // but empty status list the filter below matches no rows, because both halves of the
            // status condition are then false.
            if (data.EmploymentStatuses != null && data.EmploymentStatuses.Count() > 0)
            {
                // Runs as its own query and loads the matching worker codes into memory; the list
                // then goes into the main query's Contains test.
                workersFromStatuses = Context.ThrPrsnStatus.Where(x => data.EmploymentStatuses.Contains(x.acStatus)).Select(x => x.acWorker).ToList();
            }

            // Rows with a null or empty worker code are always excluded. An empty keyword matches
            // every row; otherwise a row matches if any of the nine text columns contains the
            // keyword. Each list filter (working places, departments, working statuses) is skipped
            // when null and otherwise needs an exact match on its column.
            IQueryable<THrPrsn> items = DbEntitySet
                .Where(x => x.AcWorker != null && x.AcWorker != "" &&
                    (string.IsNullOrEmpty(data.Keywords) ||
                    x.AcWorker.Contains(data.Keywords) ||
                    x.AcRegNo.Contains(data.Keywords) ||
                    x.AcSurname.Contains(data.Keywords) ||
                    x.AcName.Contains(data.Keywords) ||
                    x.AcStreet.Contains(data.Keywords) ||
                    x.AcTaxId.Contains(data.Keywords) ||
                    x.AcDept.Contains(data.Keywords) ||
                    x.AcJob.Contains(data.Keywords) ||
                    x.AcPost.Contains(data.Keywords)
                    )
                    && ((workersFromStatuses.Count() == 0 && data.EmploymentStatuses == null) || workersFromStatuses.Contains(x.AcWorker)) &&
                    (data.WorkingPlaces == null || data.WorkingPlaces.Contains(x.AcJob)) &&
                    (data.Departments == null || data.Departments.Contains(x.AcDept)) &&
                    (data.WorkingStatuses == null || data.WorkingStatuses.Contains(x.AcActive)));

            // TotalItems counts the filtered set after Filter and before Sort and Paginate are applied.
            var filtered = items.Filter(data);
            // Count and the paged Items both build on the same filtered query.
            return new PagedResult<THrPrsn>()
            {
                TotalItems = filtered.Count(),
                Items = filtered.Sort(data).Paginate(data)
            };
        }

        THrPrsn IThrPrsnManager.GetById(string id)
        {
            // The two `out _` arguments are ignored, and the two navigation expressions go to the
            // inherited Get; FirstOrDefault gives null when no worker has this code.
            return Get(out _, out _, x => x.AcWorker == id, null, null, new Expression<Func<THrPrsn, object>>[] { i => i.AcPostNavigation, i => i.AcCarRegNoNavigation }).FirstOrDefault();
        }

        public THrPrsn GetWorkerById(int id)
        {
            // Looks up by the numeric AnQid rather than the worker code and passes no navigation
            // expressions, unlike GetById.
            return DbEntitySet.Where(x => x.AnQid == id).FirstOrDefault();
        }

        THrPrsn IThrPrsnManager.GetByUserId(int userId)
        {
            // Same shape as GetById but matches on the linked user id; with several persons on one
            // user only the first is returned.
            return Get(out _, out _, x => x.AnUserId == userId, null, null, new Expression<Func<THrPrsn, object>>[] { i => i.AcPostNavigation, i => i.AcCarRegNoNavigation }).FirstOrDefault();
        }

        THrPrsn IThrPrsnManager.Create(THrPrsn model)
        {
            // Add only starts tracking the entity in the Added state; the row is written when the
            // context is saved.
            return DbEntitySet.Add(model).Entity;
        }

        /// <summary>
        /// With prsnToIgnore set, the check leaves out that worker's own row, so editing a person
        /// who keeps the same number does not count as a duplicate.
        /// </summary>
        bool IThrPrsnManager.CheckIfPersonalIdentificationNumberExists(string identification, string prsnToIgnore)
        {
            if (prsnToIgnore != null)
            {
                return DbEntitySet.Where(x => x.AcUcn == identification && x.AcWorker != prsnToIgnore).Any();
            }

            return DbEntitySet.Where(x => x.AcUcn == identification).Any();
        }
        bool IThrPrsnManager.CheckIfWorkerRegNoExists(string identification)
        {
            // Exact match on AcRegNo with no row excluded, so checking the number of a worker that
            // already holds it returns true.
            return DbEntitySet.Where(x => x.AcRegNo == identification).Any();
        }

        string IThrPrsnManager.Update(THrPrsn model, int userId)
        {
            // The change stamp uses UTC here, while Deactivate and SaveProfilePhoto use local
            // time.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;
            // Update marks every property modified, then AnQid is taken out so the generated
            // UPDATE leaves that column unchanged.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false;

            return model.AcWorker;
        }

        /// <summary>
        /// Codes with no matching row are skipped. Changes are tracked only and are written when
        /// the context is saved.
        /// </summary>
        public void Deactivate(IEnumerable<string> ids, int userId)
        {
            // The two Includes load both navigations with each worker, and the Where runs in the
            // database against the given codes.
            var items = DbEntitySet.Include(i => i.AcPostNavigation).Include(i => i.AcCarRegNoNavigation).Where(q => ids.Contains(q.AcWorker));
            // Enumerating the query loads the entities into the context, and the loop sets
            // AcActive to "F" with the change user and local time.
            foreach (var item in items)
            {
                item.AcActive = "F";
                item.AnUserChg = userId;
                item.AdTimeChg = DateTime.Now;
            }
            // Because items is a query, ToList runs it a second time before the result is passed
            // to UpdateRange.
            Context.UpdateRange(items.ToList());
        }

        /// <summary>
        /// The stored procedure returns result sets in a fixed order (worker header, earnings,
        /// contributions, account), and NextResult calls move through them in that order, so the
        /// reading order must match the procedure. If the first set has no rows, nothing else is
        /// read, custom data is not loaded, and an empty report is still passed to RecordEvent.
        /// </summary>
        public PaEmployeeSalaryData GetSalaryReportData(PaEmployeeSalaryRequest data)
        {
            var empData = new PaEmployeeSalaryData();
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pRW_reportSlryWorkerData";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@cWorker", data.Worker));
                // A null or empty DocTypes is sent as an empty string.
                command.Parameters.Add(new SqlParameter("@cDocTypes", !string.IsNullOrEmpty(data.DocTypes) ? data.DocTypes : string.Empty));


                // The context's connection may already be open, so it is opened only when needed.
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using var reader = command.ExecuteReader();

                if (reader.HasRows)
                {
                    #region employeeData

                    // Each row replaces empData, so with several header rows only the last one
                    // survives. Null vacation columns become 0, and the other columns are read
                    // without a null check.
                    while (reader.Read())
                    {
                        empData = new PaEmployeeSalaryData()
                        {
                            AcKey = (reader.GetString(reader.GetOrdinal("acKeyLast"))),
                            Worker = (reader.GetString(reader.GetOrdinal("AcWorker"))),
                            IdentificationNumber = (reader.GetString(reader.GetOrdinal("acUCN"))),
                            TaxId = (reader.GetString(reader.GetOrdinal("acTaxId"))),
                            RegNo = (reader.GetString(reader.GetOrdinal("acRegNo"))),
                            Name = (reader.GetString(reader.GetOrdinal("acName"))),
                            Surname = (reader.GetString(reader.GetOrdinal("acSurname"))),
                            Vacation = reader.GetValue(reader.GetOrdinal("Dopust")) != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("Dopust")) : 0,
                            VacationUsed = reader.GetValue(reader.GetOrdinal("DopustKorisceni")) != DBNull.Value ? reader.GetDecimal(reader.GetOrdinal("DopustKorisceni")) : 0,
                            VacationLastYear = reader.GetValue(reader.GetOrdinal("DopustLanski")) != DBNull.Value ? reader.GetDecimal(reader.GetOrdinal("DopustLanski")) : 0,
                            PeriodMax = reader.GetString(reader.GetOrdinal("acPeriodMax")),
                            PeriodMin = reader.GetString(reader.GetOrdinal("acPeriodMin")),
                            JobId = reader.GetInt32(reader.GetOrdinal("anLastjobId")),
                            DocTypeName = reader.GetString(reader.GetOrdinal("acDocTypeName")),
                            Department = reader.GetString(reader.GetOrdinal("acDept")),
                            DepartmentName = reader.GetString(reader.GetOrdinal("acDeptName")),
                            GrossSalary = reader.GetDecimal(reader.GetOrdinal("anGross")),
                            NetSalary = reader.GetDecimal(reader.GetOrdinal("anNet")),
                            ForPayment = reader.GetDecimal(reader.GetOrdinal("anForPayment")),
                            GeneralReduction = reader.GetDecimal(reader.GetOrdinal("anGeneReduction")),
                            PersonalReduction = reader.GetDecimal(reader.GetOrdinal("anPersReduction")),
                            AdditionalReduction = reader.GetDecimal(reader.GetOrdinal("anSpecReduction")),
                            CostCenter = reader.GetString(reader.GetOrdinal("acCostDrvName")),
                            PaymentDate = reader.GetDateTime(reader.GetOrdinal("adPaymentDate")),
                            CalcDate = reader.GetDateTime(reader.GetOrdinal("adDateCalc"))
                        };
                    }

                    #endregion

                    // Moves to the earnings result set.
                    reader.NextResult();

                    #region earningsData

                    // The lists are created before the earnings loop, so they exist even when no
                    // earning rows come back.
                    List<PaEarning> earningList = new List<PaEarning>();

                    empData.Payments = new List<PayrollPayment>();
                    empData.Deductions = new List<PayrollItem>();
                    empData.Bonuses = new List<PayrollItem>();
                    empData.Additions = new List<PayrollItem>();
                    empData.Pdpz = new List<PayrollItem>();

                    // The value column is read as a double and cast to decimal.
                    while (reader.Read())
                    {
                        earningList.Add(new PaEarning()
                        {
                            Name = reader.GetString(reader.GetOrdinal("acName")),
                            Hours = reader.GetDecimal(reader.GetOrdinal("anHours")),
                            Value = (decimal)reader.GetDouble(reader.GetOrdinal("anValueVAL")),
                            Type = reader.GetString(reader.GetOrdinal("acType")),
                            Phase = reader.GetString(reader.GetOrdinal("acPhase"))
                        });
                    }
                    // The contributions and account sets are read only inside this block, so with
                    // no earning rows the contribution lists, totals and PersonalAccount keep
                    // their defaults.
                    if (earningList != null && earningList.Count > 0)
                    {

                        foreach (var earning in earningList)
                        {
                            // One earning can land in several lists. For example, phase "E" with
                            // type "5" goes to Payments (because "E" sorts before "G") and also to
                            // Pdpz. Phase "H" with type "B" goes to Deductions and Bonuses.
                            if (earning.Phase.CompareTo("G") < 0)
                            {
                                // This type set matches the one in the Bonuses test below, so
                                // among phases that sort before "G" an earning goes to Payments or
                                // to Bonuses, never to both.
                                if (earning.Type != "1" && earning.Type != "2" && earning.Type != "3" && earning.Type != "4" && earning.Type != "6" && earning.Type != "7" && earning.Type != "8" && earning.Type != "B" && earning.Type != "S" && earning.Type != "F" && earning.Type != "M")
                                {
                                    empData.Payments.Add(new PayrollPayment()
                                    {
                                        Payment = earning.Name,
                                        Hours = earning.Hours,
                                        GrossAmount = earning.Value
                                    });
                                }
                            }
                            // Phase "H" sorts after "G", so deductions never also count as
                            // payments.
                            if (earning.Phase == "H")
                            {
                                empData.Deductions.Add(new PayrollItem()
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }
                            // The Bonuses test ignores phase, so a listed type counts as a bonus
                            // whatever its phase.
                            if (earning.Type == "1" || earning.Type == "2" || earning.Type == "3" || earning.Type == "4" || earning.Type == "6" || earning.Type == "7" || earning.Type == "8" || earning.Type == "B" || earning.Type == "S" || earning.Type == "M" || earning.Type == "F")
                            {
                                empData.Bonuses.Add(new PayrollItem()
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }
                            // Phase "L" is not before "G", so additions never appear in Payments.
                            if (earning.Phase == "L")
                            {
                                empData.Additions.Add(new PayrollItem()
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }
                            if (earning.Phase == "E")
                            {
                                empData.Pdpz.Add(new PayrollItem()
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }
                        }

                        // Moves to the contributions result set.
                        reader.NextResult();

                        #endregion

                        #region contributionsData

                        List<Contribution> contributionList = new List<Contribution>();

                        // D-payer rows fill the first list and P or O payer rows fill the second.
                        // Rows with any other payer are read but not shown in the report.
                        empData.ContributionsFromSalary = new List<Contribution>();
                        empData.ContributionsToSalary = new List<Contribution>();

                        while (reader.Read())
                        {
                            contributionList.Add(new Contribution()
                            {
                                Name = reader.GetString(reader.GetOrdinal("acName")),
                                Rate = reader.GetDecimal(reader.GetOrdinal("anPercent")),
                                Amount = (decimal)reader.GetDouble(reader.GetOrdinal("anValue")),
                                Base = (decimal)reader.GetDouble(reader.GetOrdinal("anBase")),
                                Payer = reader.GetString(reader.GetOrdinal("acPayer")),
                                Type = reader.GetString(reader.GetOrdinal("acType"))
                            });
                        }
                        if (contributionList != null && contributionList.Count > 0)
                        {
                            foreach (var contribution in contributionList)
                            {
                                // For payer "D", type "P" rows add to the contribution sum and
                                // rate, while the basis keeps the largest base. For example, rows
                                // with rate 10 on base 1000 and rate 5 on base 1200 give
                                // ContributionsRate 15 and BasisForContributions 1200.
                                if (contribution.Payer == "D")
                                {
                                    if (contribution.Type == "P")
                                    {
                                        empData.Contributions = empData.Contributions + contribution.Amount;
                                        empData.ContributionsRate = empData.ContributionsRate + contribution.Rate;
                                        if (empData.BasisForContributions < contribution.Base)
                                        {
                                            empData.BasisForContributions = contribution.Base;
                                        }
                                    }
                                    // Type "D" rows add up amount, rate and base for income tax,
                                    // so two rows on base 800 give BasisForIncomeTax 1600.
                                    if (contribution.Type == "D")
                                    {
                                        empData.IncomeTax = empData.IncomeTax + contribution.Amount;
                                        empData.IncomeTaxRate = empData.IncomeTaxRate + contribution.Rate;
                                        empData.BasisForIncomeTax = empData.BasisForIncomeTax + contribution.Base;
                                    }
                                    // Every D-payer row is listed, including types other than "P"
                                    // and "D", which do not change any total.
                                    empData.ContributionsFromSalary.Add(contribution);
                                }
                                if (contribution.Payer == "P" || contribution.Payer == "O")
                                {
                                    empData.ContributionsToSalary.Add(contribution);
                                }
                            }
                        }

                        // Moves to the account result set.
                        reader.NextResult();

                        #endregion

                        #region accountData
                        while (reader.Read())
                        {
                            // Null account names are skipped, and a later non-null name overwrites
                            // an earlier one.
                            if (reader.GetValue(reader.GetOrdinal("acAcctName")) != DBNull.Value)
                            {
                                empData.PersonalAccount = reader.GetString(reader.GetOrdinal("acAcctName"));
                            }
                        }
                        #endregion
                    }

                    // Closed before the nested call so that call's command can open its own reader
                    // on the same context connection.
                    reader.Close();
                    // The nested call runs its own RecordEvent, so a report with rows is recorded
                    // twice: once for the custom data and once below.
                    empData.EmployeeCustomData = GetSalaryReportCustomData(data);
                }
            }

            // Runs whether or not any rows came back.
            RecordEvent(data, empData);

            return empData;
        }

        /// <summary>
        /// Uses the same key and worker as the salary report but without doc types; it can be
        /// called alone or from GetSalaryReportData.
        /// </summary>
        public List<PaEmployeeSalaryCustomData> GetSalaryReportCustomData(PaEmployeeSalaryRequest data)
        {
            var empCustomData = new List<PaEmployeeSalaryCustomData>();
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pRW_reportSlryCustomData";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@cWorker", data.Worker));


                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                // Unlike the salary report, this reader is not declared with using and is released
                // by the explicit Close further down.
                var reader = command.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Number is null when anNumValue is DBNull. Precision is read from
                        // anDecimalPlaces only when anNumValue is present, and is 0 otherwise.
                        empCustomData.Add(new PaEmployeeSalaryCustomData()
                        {
                            Name = reader.GetString(reader.GetOrdinal("acCaption")),
                            Value = reader.GetString(reader.GetOrdinal("acCharValue")),
                            Number = reader.GetValue(reader.GetOrdinal("anNumValue")) != DBNull.Value ? reader.GetDecimal(reader.GetOrdinal("anNumValue")) : (decimal?)null,
                            Precision = reader.GetValue(reader.GetOrdinal("anNumValue")) != DBNull.Value ? reader.GetByte(reader.GetOrdinal("anDecimalPlaces")) : 0,
                        });
                    }
                }
                reader.Close();
            }

            // Runs with an empty list when the procedure returns no rows.
            RecordEvent(data, empCustomData);

            return empCustomData;
        }

        public void Delete(string id)
        {
            // A code with no matching row does nothing; a match is only marked for removal until
            // the context is saved.
            var model = DbEntitySet.Where(s => s.AcWorker == id).FirstOrDefault();

            if (model != null)
            {
                DbEntitySet.Remove(model);
            }
        }

        public THrPrsn GetWorkerByUserId(int userId)
        {
            // Unlike GetByUserId, this returns the worker without either navigation.
            return DbEntitySet.Where(s => s.AnUserId == userId).FirstOrDefault();
        }

        public void SaveProfilePhoto(EmployeePhoto model, int userId)
        {
            // The photo is ignored when no worker has the given code.
            var employee = DbEntitySet.Where(s => s.AcWorker == model.WorkerId).FirstOrDefault();

            if (employee != null)
            {
                // The same photo value goes into both the picture and the icon columns.
                employee.AcPicture = model.Photo;
                employee.AcIcon = model.Photo;
                // Saving a photo updates the change timestamp and change user.
                employee.AdTimeChg = DateTime.Now;
                employee.AnUserChg = userId;

                // As in Update, every column except AnQid is marked for update.
                DbEntitySet.Update(employee).Property(x => x.AnQid).IsModified = false;
            }
        }

        public bool IsJobInUse(string name)
        {
            // Exact match on the job name; any single row makes the job count as in use.
            if (DbEntitySet.Where(q => q.AcJob == name).Count() > 0)
            {
                return true;
            }
            return false;
        }

        public bool ValidateVAT(string taxId, string loc)
        {
            // The SQL text is read from the embedded resource by name and run with the VAT code
            // and localization as parameters.
            var checkValid = SqlResourceHelper.GetResourceContent("Employees.GetVATValidState");
            // Only the literal "T" in the first returned row counts as valid.
            return
                SpCall.WithContext(Context)
                    .WithSql(checkValid)
                    .WithParameter("cVATCode", taxId)
                    .WithParameter("cLocalization", loc)
                    .ExecuteScript<VATValidCheck>().FirstOrDefault()
                    .IsVatValid == "T";
        }
        public string ValidateIdentificationNumber(string identificationNumber)
        {
            var checkValid = SqlResourceHelper.GetResourceContent("Employees.GetIdentificationNumberValidState");
            // Returns the message code from the first returned row as is, without reading it here.
            return SpCall.WithContext(Context)
                    .WithSql(checkValid)
                    .WithParameter("cUCN", identificationNumber)
                    .ExecuteScript<IdentificationNumberValidMessage>()
                    .FirstOrDefault()
                    .ValidMessageCode;
        }

        public void ChangeWorkerName(string worker, string newWorker)
        {
            // Calls the named stored procedure with the current code as p_acSubject and the new
            // one as p_acSubject_new.
            SpCall.WithContext(Context)
                   .WithSpName("pHE_SetSubj_01")
                   .WithParameter("p_acSubject", worker)
                   .WithParameter("p_acSubject_new", newWorker)
                   .ExecuteCommand();
        }

        public PersonUinInfoResponse GetUinInfo(string uin)
        {
            // Surrounding spaces are trimmed before validation; a null input stays null and
            // reports IsValidUin false.
            uin = uin?.Trim();

            var info = new PersonUinInfoResponse
            {
                Uin = uin,
                IsValidUin = IsValidUin(uin)
            };

            // Birthday, country and gender are filled only for a valid number, because the helpers
            // call int.Parse on fixed substrings that a bad number could not supply.
            if (info.IsValidUin)
            {
                info.Birthday = GetBirthday(uin);
                info.CountryIso = GetCountryIso(uin);
                info.IsFemale = IsFemale(uin);
            }

            return info;
        }

        private bool IsValidUin(string uin)
        {
            // Needs exactly 13 characters that parse as a long integer; the length test runs after
            // the parse, and the digit arithmetic below relies on both.
            if (string.IsNullOrEmpty(uin) || !long.TryParse(uin, out long number) || uin.Length != 13)
                return false;

            // Characters 4–6 are the last three digits of the year: values under 800 map into
            // 2000+, the rest into 1000+. For example, "985" gives 1985 and "012" gives 2012.
            int yearDigits = int.Parse(uin.Substring(4, 3));
            // Builds ddMMyyyy from the first four characters and the full year, so "3102985…"
            // becomes "31021985" and fails, since February has no day 31.
            if (!DateTime.TryParseExact(uin.Substring(0, 4) + ((yearDigits < 800 ? 2000 : 1000) + yearDigits), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return false;

            // Turns each character into its digit value by subtracting the '0' code.
            var digits = uin.Select(q => q - '0').ToList();
            // Weights run 7 down to 2 and are applied to digit pairs (0,6), (1,7) … (5,11); digit
            // 12 is the check digit. For example, a weighted sum of 100 leaves remainder 1, so the
            // check digit must be 0.
            var sum = 7 * (digits[0] + digits[6])
                + 6 * (digits[1] + digits[7])
                + 5 * (digits[2] + digits[8])
                + 4 * (digits[3] + digits[9])
                + 3 * (digits[4] + digits[10])
                + 2 * (digits[5] + digits[11]);
            // A remainder of 0 or 1 yields 11 or 10, for which the check digit is 0.
            var check = 11 - (sum % 11);
            // Example: a weighted sum of 95 leaves remainder 7, so check is 4 and the last digit
            // must be 4.
            return (check > 9 ? 0 : check) == digits[12];
        }

        private DateTime GetBirthday(string uin)
        {
            int day = int.Parse(uin.Substring(0, 2));
            int month = int.Parse(uin.Substring(2, 2));
            int yearDigits = int.Parse(uin.Substring(4, 3));
            // Uses the same year mapping as IsValidUin, so the birthday matches the date that was
            // validated.
            int year = (yearDigits < 800 ? 2000 : 1000) + yearDigits;
            // An impossible day or month, such as 31 in month 02, is rejected earlier by
            // IsValidUin.
            return new DateTime(year, month, day);
        }

        private string GetCountryIso(string uin)
        {
            // Characters 7–8 are read as a two-digit region code and mapped by range to a
            // two-letter country code.
            var regionCode = int.Parse(uin.Substring(7, 2));
            if (regionCode >= 10 && regionCode <= 19)
                return "BA";
            if (regionCode >= 20 && regionCode <= 29)
                return "ME";
            if (regionCode >= 30 && regionCode <= 39)
                return "HR";
            if (regionCode >= 41 && regionCode <= 49)
                return "MK";
            if (regionCode >= 50 && regionCode <= 59)
                return "SI";
            // The 70–99 band is the widest range.
            if (regionCode >= 70 && regionCode <= 99)
                return "RS";
            // Codes in no band, such as 00–09, 40 or 60–69, give an empty string rather than null.
            return string.Empty;
        }

        private bool IsFemale(string uin)
        {
            // Characters 9–11 form a three-digit number, so values 000–499 give false and 500–999
            // give true.
            var genderCode = int.Parse(uin.Substring(9, 3));
            return genderCode >= 500 && genderCode <= 999;
        }

        public PersonAutoIds GetAutoIds()
        {
            // The resource script's first row supplies the next registration number and worker
            // code.
            var checkSql = SqlResourceHelper.GetResourceContent("Employees.GetAutoIds");
            var res = SpCall.WithContext(Context)
                .WithSql(checkSql)
                .Execute<PersonIds>();

            // A missing row is logged through the event manager, but the method carries on and
            // returns null.
            var ids = res.FirstOrDefault();
            if (ids == null)
            {
                _tPAsysLogEventManager.Add(new TPAsysLogEvent
                {
                    acAppl = "PW",
                    acValue = $"WebApi-ThrPrsnManager - ids is null"
                });
            }
            // Returns null when both ids are null, which includes the missing-row case; if either
            // one is present, both values are copied and the other may be null.
            return ids?.RegNo != null || ids?.WorkerId != null
                ? new PersonAutoIds
                {
                    RegNo = ids?.RegNo,
                    WorkerId = ids?.WorkerId
                }
                : null;
        }
    }
}
