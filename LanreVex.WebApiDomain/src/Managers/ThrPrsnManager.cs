/*
 * Reads and changes employee rows (THrPrsn) through Entity Framework Core on top of the
 * GDPRManager base set, and runs stored procedures and SQL scripts from resources for reports,
 * validation and id generation. Several changing methods only adjust tracked entities and leave
 * saving to the caller, while SetDatesFromWorkBook, UpdateEducationData and
 * SetWorkerLocationRestriction call SaveChanges themselves. GetSalaryReportData reads up to four
 * result sets from one procedure into a report object, then runs GetSalaryReportCustomData on the
 * same connection. GetUinInfo checks a 13-digit personal number and derives a birth date, a
 * country code and a gender from its digit groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Resources;
using LanreVex.WebApiDomain.Extensions;

namespace LanreVex.WebApiDomain.Managers
{
    /// <summary>
    /// Holds no state of its own besides the base class context and the log event manager; the
    /// explicit interface members are reachable only through IThrPrsnManager.
    /// </summary>
    public class ThrPrsnManager : GDPRManager<THrPrsn>, IThrPrsnManager
    {
        /// <summary>
        /// Used in this class only by GetAutoIds, to log when the id script returns no row.
        /// </summary>
        private readonly ITPAsysLogEventManager _tPAsysLogEventManager;

        public ThrPrsnManager(PantheonDbContext context, ITPAsysLogEventManager tPAsysLogEventManager) : base(context)
        {
            _tPAsysLogEventManager = tPAsysLogEventManager;
        }

        IQueryable<THrPrsn> IThrPrsnManager.Get()
        {
            // Returns the whole set unfiltered as a query, so callers compose their own filters
            // and nothing runs until they enumerate it.
            return DbEntitySet;
        }

        PagedResult<THrPrsn> IThrPrsnManager.Get(EmployeePagedRequest data)
        {
            // Stays empty when no statuses are requested; the query below then keeps every worker
            // as long as EmploymentStatuses is null.
            List<string> workersFromStatuses = new List<string>();

            if (data.EmploymentStatuses != null && data.EmploymentStatuses.Count() > 0)
            {
                // This runs as a separate query and is materialized, so the main query only
                // receives a plain list of worker codes to match with Contains.
                workersFromStatuses = Context.ThrPrsnStatus
                .Where(x => data.EmploymentStatuses.Contains(x.acStatus))
                .Select(x => x.acWorker).ToList();
            }

            // Rows with a null or empty AcWorker are always excluded. Keywords match as a
            // substring of any listed column. A non-null but empty status list, or statuses that
            // no worker has, matches no rows. The other lists are skipped only when null.
            var q = DbEntitySet
                .Where(x => x.AcWorker != null && x.AcWorker != "" && 
                (string.IsNullOrEmpty(data.Keywords) || 
                    x.AcWorker.Contains(data.Keywords) || x.AcRegNo.Contains(data.Keywords)
                    || x.AcSurname.Contains(data.Keywords) || x.AcName.Contains(data.Keywords) || x.AcStreet.Contains(data.Keywords)
                    || x.AcTaxId.Contains(data.Keywords) || x.AcDept.Contains(data.Keywords) || x.AcJob.Contains(data.Keywords)
                    || x.AcPost.Contains(data.Keywords))
                && ((!workersFromStatuses.Any() && data.EmploymentStatuses == null) || workersFromStatuses.Contains(x.AcWorker))
                && (data.WorkingPlaces == null || data.WorkingPlaces.Contains(x.AcJob))
                && (data.Departments == null || data.Departments.Contains(x.AcDept))
                && (data.WorkingStatuses == null || data.WorkingStatuses.Contains(x.AcActive))
                );

            // TotalItems is counted after Filter and before Sort and Paginate are applied, so it
            // reflects every filter.
            var filtered = q.Filter(data);
            return new PagedResult<THrPrsn>
            {
                TotalItems = filtered.Count(),
                Items = filtered.Sort(data).Paginate(data)
            };
        }

        IQueryable<THrPrsn> IThrPrsnManager.GetById(string id)
        {
            // Captures id in the filter expression, which the base Get applies together with
            // includes for the post and car navigations.
            Expression<Func<THrPrsn, bool>> query = x => x.AcWorker == id;

            // Returns a query rather than an entity, so the caller decides whether it wants one
            // row or none.
            return Get(out _, out _, query, null, null, new Expression<Func<THrPrsn, object>>[] {
                i => i.AcPostNavigation,
                i => i.AcCarRegNoNavigation}, null, null);
        }

        public IQueryable<THrPrsn> GetByWorker(string worker)
        {
            return DbEntitySet
                .Where(x => x.AcWorker == worker);
        }

        public THrPrsn GetWorkerById(int id)
        {
            // Looks up by the numeric AnQid rather than the worker code and returns null when no
            // row matches.
            return DbEntitySet.Where(x => x.AnQid == id)
                .FirstOrDefault();
        }
        THrPrsn IThrPrsnManager.GetByUserId(int userId)
        {
            Expression<Func<THrPrsn, bool>> query = x => x.AnUserId == userId;

            // Same filter and includes as GetById but keyed on the user id; when several rows
            // share a user id, the first one the database returns wins.
            return Get(out _, out _, query, null, null, new Expression<Func<THrPrsn, object>>[] {
                i => i.AcPostNavigation,
                i => i.AcCarRegNoNavigation}, null, null).FirstOrDefault();
        }

        THrPrsn IThrPrsnManager.Create(THrPrsn model)
        {
            // Only adds the entity to the change tracker in the Added state; nothing is written
            // until the context is saved.
            return DbEntitySet.Add(model).Entity;
        }

        bool IThrPrsnManager.CheckIfPersonalIdentificationNumberExists(string identification, string prsnToIgnore)
        {
            // When prsnToIgnore is given, a row for that worker code is not counted, so a person's
            // own number is not reported as taken by someone else.
            if (!(prsnToIgnore is null)) 
            {
                return DbEntitySet.Where(x => x.AcUcn == identification && x.AcWorker != prsnToIgnore).Any();
            }

            return DbEntitySet.Where(x => x.AcUcn == identification).Any();
        }
       
        bool IThrPrsnManager.CheckIfWorkerRegNoExists(string identification)
        {
            return DbEntitySet.Where(x => x.AcRegNo == identification).Any();
        }

        string IThrPrsnManager.Update(THrPrsn model, int userId)
        {            
            // Stamps the change time in UTC and the changing user before marking the entity for
            // update.
            model.AdTimeChg = DateTime.UtcNow;
            model.AnUserChg = userId;

            // Update marks every property as modified, and this line takes AnQid back out of the
            // UPDATE statement. Saving is left to the caller.
            DbEntitySet.Update(model).Property(x => x.AnQid).IsModified = false; // because trigger is not preventing the change

            // Returns the worker code of the updated model, not a database result.
            return model.AcWorker;
        }

        public void Deactivate(IEnumerable<string> ids, int userId)
        {
            // Loads the matching rows with both navigations included. An empty ids list matches
            // nothing, so nothing changes.
            var items = DbEntitySet
                .Include(i => i.AcPostNavigation)
                .Include(i => i.AcCarRegNoNavigation)
                .Where(q => ids.Contains(q.AcWorker));

            // Enumerating the query tracks each row, so these assignments change the tracked
            // instances.
            foreach (THrPrsn item in items)
            {
                item.AcActive = "F";
                item.AnUserChg = userId;
                // Uses local time here, whereas Update and SetWorkerLocationRestriction use
                // UtcNow.
                item.AdTimeChg = DateTime.Now;
            }

            // ToList runs the query again; with tracking, the context hands back the same
            // instances already changed in the loop, and UpdateRange marks all their properties as
            // modified.
            Context.UpdateRange(items.ToList());
        }

        public string GetEmployeeFullName(string worker)
        {
            // Expects the worker to exist; with no match, person is null and reading its names
            // throws.
            var person = DbEntitySet.Where(x => x.AcWorker == worker)
                .FirstOrDefault();
            // Null parts become empty, so a name "Ana" with a null surname gives "Ana " with a
            // trailing space.
            return string.Format("{0} {1}", person.AcName ?? string.Empty, person.AcSurname ?? string.Empty);
        }

        /// <summary>
        /// Fills a salary report from one stored procedure with several result sets read in order:
        /// a header, earnings, contributions and accounts. The report object keeps its defaults if
        /// the first set is empty.
        /// </summary>
        public PaEmployeeSalaryData GetSalaryReportData(PaEmployeeSalaryRequest data)
        {
            var entity = new PaEmployeeSalaryData();
            // Uses the context's own connection; if the context has not opened it yet, it is
            // opened below.
            using (var command = Context.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = "pRW_reportSlryWorkerData";
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@cKey", data.AcKey));
                command.Parameters.Add(new SqlParameter("@cWorker", data.Worker));
                // A null or empty DocTypes is sent as an empty string rather than a database null.
                command.Parameters.Add(new SqlParameter("@cDocTypes", string.IsNullOrEmpty(data.DocTypes) ? string.Empty : data.DocTypes));

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using var reader = command.ExecuteReader();
                // Everything after the header, including the custom data, is read only when the
                // header set has rows; otherwise the empty report is still passed to RecordEvent
                // and returned.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each header row replaces entity, so with several rows the last one wins.
                        // Only the three vacation columns tolerate database nulls (as 0); a null
                        // in any other column throws.
                        entity = new PaEmployeeSalaryData
                        {
                            AcKey = reader.GetString(reader.GetOrdinal("acKeyLast")),
                            Worker = reader.GetString(reader.GetOrdinal("AcWorker")),
                            IdentificationNumber = reader.GetString(reader.GetOrdinal("acUCN")),
                            TaxId = reader.GetString(reader.GetOrdinal("acTaxId")),
                            RegNo = reader.GetString(reader.GetOrdinal("acRegNo")),
                            Name = reader.GetString(reader.GetOrdinal("acName")),
                            Surname = reader.GetString(reader.GetOrdinal("acSurname")),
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

                    // Moves to the second result set, the earnings. The five lists are created
                    // here, so they stay null when the header set is empty.
                    reader.NextResult();
                    var earnings = new List<PaEarning>();
                    entity.Payments = new List<PayrollPayment>();
                    entity.Deductions = new List<PayrollItem>();
                    entity.Bonuses = new List<PayrollItem>();
                    entity.Additions = new List<PayrollItem>();
                    entity.Pdpz = new List<PayrollItem>();

                    while (reader.Read())
                    {
                        earnings.Add(new PaEarning
                        {
                            Name = reader.GetString(reader.GetOrdinal("acName")),
                            Hours = reader.GetDecimal(reader.GetOrdinal("anHours")),
                            Value = (decimal)reader.GetDouble(reader.GetOrdinal("anValueVAL")),
                            Type = reader.GetString(reader.GetOrdinal("acType")),
                            Phase = reader.GetString(reader.GetOrdinal("acPhase"))
                        });
                    }

                    // The contribution and account result sets are only read inside this block, so
                    // when there are no earnings they are skipped and the contribution lists stay
                    // null.
                    if (earnings is not null && earnings.Count > 0)
                    {
                        // One earning can land in several lists. For example, phase "E" with type
                        // "5" goes to Payments, since "E" sorts before "G" and the type is not
                        // listed, and also to Pdpz; type "1" with phase "H" goes to Deductions and
                        // Bonuses.
                        foreach (var earning in earnings)
                        {
                            // CompareTo is a culture-sensitive string comparison, so the phases
                            // taken here are those ordering before "G".
                            if (earning.Phase.CompareTo("G") < 0)
                            {
                                if (earning.Type != "1" && earning.Type != "2" && earning.Type != "3" && earning.Type != "4" && earning.Type != "6" && earning.Type != "7" && earning.Type != "8" && earning.Type != "B" && earning.Type != "S" && earning.Type != "F" && earning.Type != "M")
                                {
                                    entity.Payments.Add(new PayrollPayment
                                    {
                                        Payment = earning.Name,
                                        Hours = earning.Hours,
                                        GrossAmount = earning.Value
                                    });
                                }
                            }

                            if (earning.Phase == "H")
                            {
                                entity.Deductions.Add(new PayrollItem
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }

                            if (earning.Type == "1" || earning.Type == "2" || earning.Type == "3" || earning.Type == "4" || earning.Type == "6" || earning.Type == "7" || earning.Type == "8" || earning.Type == "B" || earning.Type == "S" || earning.Type == "M" || earning.Type == "F")
                            {
                                entity.Bonuses.Add(new PayrollItem
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }

                            if (earning.Phase == "L")
                            {
                                entity.Additions.Add(new PayrollItem
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }

                            if (earning.Phase == "E")
                            {
                                entity.Pdpz.Add(new PayrollItem
                                {
                                    Name = earning.Name,
                                    Amount = earning.Value
                                });
                            }
                        }

                        // Third result set: contributions, split by payer code below.
                        reader.NextResult();
                        var contributions = new List<Contribution>();
                        entity.ContributionsFromSalary = new List<Contribution>();
                        entity.ContributionsToSalary = new List<Contribution>();

                        while (reader.Read())
                        {
                            contributions.Add(new Contribution
                            {
                                Name = reader.GetString(reader.GetOrdinal("acName")),
                                Rate = reader.GetDecimal(reader.GetOrdinal("anPercent")),
                                Amount = (decimal)reader.GetDouble(reader.GetOrdinal("anValue")),
                                Base = (decimal)reader.GetDouble(reader.GetOrdinal("anBase")),
                                Payer = reader.GetString(reader.GetOrdinal("acPayer")),
                                Type = reader.GetString(reader.GetOrdinal("acType"))
                            });
                        }

                        if (contributions is not null && contributions.Count > 0)
                        {
                            foreach (var contribution in contributions)
                            {
                                // Payer "D" rows feed the running totals and
                                // ContributionsFromSalary; payer "P" or "O" rows only go to
                                // ContributionsToSalary; rows with any other payer are dropped.
                                if (contribution.Payer == "D")
                                {
                                    if (contribution.Type == "P")
                                    {
                                        // Type "P" amounts and rates are summed, but the basis
                                        // keeps the largest base rather than a sum. For example,
                                        // bases 1000 and 1200 with rates 14 and 5.15 give basis
                                        // 1200 and rate 19.15.
                                        entity.Contributions += contribution.Amount;
                                        entity.ContributionsRate += contribution.Rate;
                                        if (entity.BasisForContributions < contribution.Base)
                                        {
                                            entity.BasisForContributions = contribution.Base;
                                        }  
                                    }
                                    if (contribution.Type == "D")
                                    {
                                        // Type "D" sums amount, rate and base alike, so two rows
                                        // with base 500 each give a basis of 1000.
                                        entity.IncomeTax += contribution.Amount;
                                        entity.IncomeTaxRate += contribution.Rate;
                                        entity.BasisForIncomeTax += contribution.Base;
                                    }
                                    
                                    entity.ContributionsFromSalary.Add(contribution);
                                }

                                if (contribution.Payer == "P" || contribution.Payer == "O")
                                {
                                    entity.ContributionsToSalary.Add(contribution);
                                }
                            }
                        }

                        // Fourth result set: accounts. The last row with a non-null acAcctName
                        // sets PersonalAccount.
                        reader.NextResult();
                        while (reader.Read())
                        {
                            if (reader.GetValue(reader.GetOrdinal("acAcctName")) != DBNull.Value)
                            {
                                entity.PersonalAccount = reader.GetString(reader.GetOrdinal("acAcctName"));
                            }
                        }
                    }
                    // The reader is closed before GetSalaryReportCustomData sends another command
                    // over the same connection.
                    reader.Close();
                    // GetSalaryReportCustomData records its own event, so a report with a header
                    // triggers RecordEvent twice: once for the custom data and once for the whole
                    // report.
                    entity.EmployeeCustomData = GetSalaryReportCustomData(data);
                }
            }

            RecordEvent(data, entity);

            return entity;
        }

        public List<PaEmployeeSalaryCustomData> GetSalaryReportCustomData(PaEmployeeSalaryRequest data)
        {
            // Maps each procedure row to a caption and value pair. Precision is 0 when the numeric
            // value is null; otherwise it takes the row's decimal places.
            var result = SpCall.WithContext(Context)
                .WithParameter("@cKey", data.AcKey)
                .WithParameter("@cWorker", data.Worker)
                .WithSpName("pRW_reportSlryCustomData")
                .ExecuteScript<SpEmployeeSalaryCustomData>().AsEnumerable().Select(x => new PaEmployeeSalaryCustomData { Name = x.acCaption, Value = x.acCharValue, Number = x.anNumValue, Precision = x.anNumValue is null ? 0 : x.anDecimalPlaces }).ToList();
            RecordEvent(data, result);
            return result;
        }

        public void Delete(string id)
        {
            // Removes only the first row with this worker code and does nothing when none exists.
            // Saving is left to the caller.
            var entity = DbEntitySet.Where(s => s.AcWorker == id).FirstOrDefault();
            if (entity != null)
            {
                DbEntitySet.Remove(entity);
            }
        }

        public THrPrsn GetWorkerByUserId(int userId)
        {
            // Returns null when no row has this user id.
            return DbEntitySet.Where(s => s.AnUserId == userId).FirstOrDefault();
        }

        public string GetWorkerCodeByUserId(int userId)
        {
            // Projects only the worker code, so the query does not load the whole row; the result
            // is null when there is no match.
            var user = DbEntitySet.Where(s => s.AnUserId == userId).Select(s => s.AcWorker).FirstOrDefault();
            return user;
        }

        public IQueryable<THrPrsn> GetActiveNoAuth()
        {
            // Filters on the flag value "T"; rows with any other value in AcActive are excluded.
            return Context.THrPrsn.Where(x=>x.AcActive == "T");
        }

        public void SaveProfilePhoto(EmployeePhoto model, int userId)
        {
            // Does nothing when the worker code in the model has no row.
            var prsn = DbEntitySet.Where(s => s.AcWorker == model.WorkerId).FirstOrDefault();
            if (prsn != null)
            {
                // The same photo value is stored in both the picture and icon columns.
                prsn.AcPicture = model.Photo;
                prsn.AcIcon = model.Photo;
                prsn.AdTimeChg = DateTime.Now;
                prsn.AnUserChg = userId;
                DbEntitySet.Update(prsn).Property(x => x.AnQid).IsModified = false; // because trigger is not preventing the change
            }
        }

        public bool IsJobInUse(string name)
        {
            // Counts every row with this job name; any count above zero means in use.
            if (DbEntitySet.Where(q => q.AcJob == name).Count() > 0)
            {
                return true;
            }
            return false;
        }

        public bool ValidateVAT(string taxId, string loc)
        {
            // Runs an SQL script loaded from resources. The script must return a row, because the
            // result of FirstOrDefault is dereferenced directly.
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetVATValidState");
            // Only the flag value "T" counts as valid; any other value gives false.
            return SpCall.WithContext(Context).WithSql(sql).WithParameter("cVATCode", taxId).WithParameter("cLocalization", loc).ExecuteScript<VATValidCheck>().FirstOrDefault().IsVatValid == "T";
        }

        public string ValidateIdentificationNumber(string identificationNumber)
        {
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetIdentificationNumberValidState");
            // Returns the message code from the script's first row as is; the script must return a
            // row.
            return SpCall.WithContext(Context).WithSql(sql).WithParameter("cUCN", identificationNumber).ExecuteScript<IdentificationNumberValidMessage>().FirstOrDefault().ValidMessageCode;
        }

        public void ChangeWorkerName(string worker, string newWorker)
        {
            // Passes the current and the new worker code to a stored procedure and executes it at
            // once, outside the change tracker.
            SpCall.WithContext(Context)
                .WithSpName("pHE_SetSubj_01")
                .WithParameter("p_acSubject", worker)
                .WithParameter("p_acSubject_new", newWorker)
                .ExecuteCommand();
        }

        public void SetDatesFromWorkBook(string worker, DateTime? dateEnter, DateTime? dateExit)
        {
            // Find looks the row up by primary key and uses an already tracked instance when one
            // exists.
            var thrprsn = Context.THrPrsn.Find(worker);
            if (thrprsn != null)
            {
                thrprsn.AdDateEnter = dateEnter;
                thrprsn.AdDateExit = dateExit;

                // Forcing IsModified puts both columns into the UPDATE even when the new values
                // equal the old ones, including nulls.
                Context.Entry(thrprsn).Property(e => e.AdDateEnter).IsModified = true;
                Context.Entry(thrprsn).Property(e => e.AdDateExit).IsModified = true;


                // Saves at once, which also writes any other pending changes in the same context.
                Context.SaveChanges();
            }
        }

        public void UpdateForeignerData(THrPrsn worker)
        {
            // Only these columns can change. The audit fields are included, so the caller must set
            // AdTimeChg and AnUserChg on worker for them to be written.
            string[] properties = {
                nameof(THrPrsn.AcWorkPermitNo)
                , nameof(THrPrsn.AcWorkPerIssu)
                , nameof(THrPrsn.AcWorkPerToUnLtd)
                , nameof(THrPrsn.AdWorkPerTo)
                , nameof(THrPrsn.AdVisaTo)
                , nameof(THrPrsn.AdWorkPerFrom)
                , nameof(THrPrsn.AcWorkPermitType)
                , nameof(THrPrsn.AcWorkPermitName)
                , nameof(THrPrsn.AcResidVisaNum)
                , nameof(THrPrsn.AcResidVisaIssuer)
                , nameof(THrPrsn.AdResidVisaFrom)
                , nameof(THrPrsn.AcCountryResidency)
                , nameof(THrPrsn.AcVisaUnLtd)
                , nameof(THrPrsn.AdTimeChg)
                , nameof(THrPrsn.AnUserChg)
            };

            // Loaded without tracking so that attaching worker, which has the same key, does not
            // clash with a second tracked instance.
            var existingEntity = Context.THrPrsn.Where(x => x.AcWorker == worker.AcWorker).AsNoTracking().FirstOrDefault();

            if (existingEntity != null)
            {
                // Attach tracks worker as unchanged, and CheckPropertiesAndUpdate then flags only
                // the listed columns that differ. This method does not save; UpdateEducationData
                // does.
                Context.THrPrsn.Attach(worker);
                CheckPropertiesAndUpdate(properties, worker, existingEntity);
            }
        }

        public void UpdateEducationData(THrPrsn worker)
        {
            string[] properties = {
                nameof(THrPrsn.AcOccup)
                , nameof(THrPrsn.AcFinishedSchool)
                , nameof(THrPrsn.AnTreineeYr)
                , nameof(THrPrsn.AcUnemployed)
                , nameof(THrPrsn.AcCodeSrv)
                , nameof(THrPrsn.AcSchoolEducation)
                , nameof(THrPrsn.AcProfEduc)
                , nameof(THrPrsn.AcProfQual)
                , nameof(THrPrsn.AcCodeP)
                , nameof(THrPrsn.AcProfQualiLvlCode)
                , nameof(THrPrsn.AdTimeChg)
                , nameof(THrPrsn.AnUserChg)
            };

            var existingEntity = Context.THrPrsn.Where(x => x.AcWorker == worker.AcWorker).AsNoTracking().FirstOrDefault();

            if (existingEntity != null)
            {
                Context.THrPrsn.Attach(worker);
                CheckPropertiesAndUpdate(properties, worker, existingEntity);

                // Unlike UpdateForeignerData, this method saves right away.
                Context.SaveChanges();
            }
        }

        /// <summary>
        /// Marks as modified each named property whose value on worker differs from existingEntity.
        /// Worker must already be tracked by the context.
        /// </summary>
        public void CheckPropertiesAndUpdate(string[] properties, THrPrsn worker, THrPrsn existingEntity)
        {
            foreach (var name in properties)
            {
                PropertyInfo property = typeof(THrPrsn).GetProperty(name);
                // Names that are not public properties of THrPrsn are silently skipped.
                if (property != null)
                {
                    var newValue = property.GetValue(worker);
                    var oldValue = property.GetValue(existingEntity);

                    // Equivalent to "the values are not equal, with null counting as a distinct
                    // value". For example, "X" to null or null to "X" is flagged, and null to null
                    // is not.
                    if (newValue != null && !newValue.Equals(oldValue) || (newValue == null && oldValue != null || (newValue != null && oldValue == null)))
                    {
                        Context.Entry(worker).Property(name).IsModified = true;
                    }
                }
            }
        }


        public PersonUinInfoResponse GetUinInfo(string uin)
        {
            // Trimming happens before validation, so surrounding spaces do not make a number
            // invalid; a null uin stays null and is reported as invalid.
            uin = uin?.Trim();

            var info = new PersonUinInfoResponse
            {
                Uin = uin,
                IsValidUin = IsValidUin(uin)
            };

            // Birthday, country and gender are derived only for a valid number; otherwise they
            // keep their defaults.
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
            // Requires exactly 13 characters that parse as a long.
            if (string.IsNullOrEmpty(uin) || !long.TryParse(uin, out _) || uin.Length != 13)
            {
                return false;
            }

            // The birth date GetBirthday reads from the number must exist.
            if (!DateTime.TryParseExact(uin.Substring(0, 4) + ((uin[4] == '0' ? 2000 : 1000) + int.Parse(uin.Substring(4, 3))), "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
            {
                return false;
            }

            // Turns each character into its digit value; the earlier checks ensure the characters
            // are digits for a number that reaches this point.
            var digits = uin.Select(q => q - '0').ToList();

            // Weights 7 down to 2 apply to digits 0–5 and again to digits 6–11. For
            // "0101990710008" the sum is 0+48+5+4+27+18 = 102, and 102 % 11 = 3.
            var k = (7 * (digits[0] + digits[6]) +
                6 * (digits[1] + digits[7]) +
                5 * (digits[2] + digits[8]) +
                4 * (digits[3] + digits[9]) +
                3 * (digits[4] + digits[10]) +
                2 * (digits[5] + digits[11])) % 11;

            // k of 0 or 1 gives control 0 (11 - k would be 11 or 10), otherwise 11 - k.
            int control = k > 1 ? 11 - k : 0;

            // Continuing the example, k = 3 gives control 8, which matches the last digit, so the
            // number is valid.
            return control == digits[12];
        }
        private DateTime GetBirthday(string uin)
        {
            int day = int.Parse(uin.Substring(0, 2));
            int month = int.Parse(uin.Substring(2, 2));
            // Only three year digits are stored; a leading 0 means the 2000s and any other digit
            // the 1000s, so "1234567..." gives day 12, month 34 and year 1567. Month or day values
            // out of range are rejected earlier by IsValidUin.
            int year = (uin[4] == '0' ? 2000 : 1000) + int.Parse(uin.Substring(4, 3));

            // The date parse in IsValidUin guarantees this constructor gets a real date; called on
            // an unchecked number, it can throw.
            return new DateTime(year, month, day);
        }
        private string GetCountryIso(string uin)
        {
            // Digits 7–8 form the region. For example, "71" gives "RS", while 00–09, 40 and 60–69
            // fall through to an empty string.
            int regionId = int.Parse(uin.Substring(7, 2));

            if (regionId >= 10 && regionId <= 19)
            {
                return "BA";
            }
            if (regionId >= 20 && regionId <= 29)
            {
                return "ME";
            }
            if (regionId >= 30 && regionId <= 39)
            {
                return "HR";
            }
            if (regionId >= 41 && regionId <= 49)
            {
                return "MK";
            }
            if (regionId >= 50 && regionId <= 59)
            {
                return "SI";
            }
            if (regionId >= 70 && regionId <= 99)
            {
                return "RS";
            }

            return string.Empty;
        }
        private bool IsFemale(string uin)
        {
            // Digits 9–11 form a three-digit number, so 500 and above means female; for example,
            // "000" gives false.
            int m = int.Parse(uin.Substring(9, 3));

            return m >= 500 && m <= 999;
        }

        public PersonAutoIds GetAutoIds()
        {
            // Runs a resource SQL script that returns the next registration number and worker id.
            var sql = SqlResourceHelper.GetResourceContent("Employees.GetAutoIds");

            var ids = SpCall.WithContext(Context)
                 .WithSql(sql)
                 .Execute<PersonIds>()
                 .FirstOrDefault();

            // A missing row is logged, but the method continues, and the null check below then
            // returns null.
            if (ids is null)
            {
                _tPAsysLogEventManager.Add(new TPAsysLogEvent
                {
                    acAppl = "PW",
                    acValue = $"WebApi-ThrPrsnManager - ids is null",
                }); 
            }

            // Returns null only when both ids are missing; if just one is null, the result carries
            // that null through.
            if (ids?.RegNo is null && ids?.WorkerId is null)
            {
                return null;
            }

            return new PersonAutoIds
            {
                RegNo = ids?.RegNo,
                WorkerId = ids?.WorkerId,
            };
        }

        #region GDPR

        public bool IsWorkerLocationRestricted(string worker)
        {
            // A missing worker and any flag other than "T" both give false.
            return DbEntitySet.Where(x => x.AcWorker == worker).FirstOrDefault()?.AcRestrictWorkerLoc == "T";
        }

        public void SetWorkerLocationRestriction(string worker, bool isRestricted, int userId)
        {
            // Does nothing when the worker code has no row; otherwise the flag and audit fields
            // are saved at once.
            var entity = DbEntitySet.Where(x => x.AcWorker == worker).FirstOrDefault();
            if (entity != null)
            {
                // Stores the flag as "T" or "F", the values that IsWorkerLocationRestricted and
                // GetRestrictedWorkers read back.
                entity.AcRestrictWorkerLoc = isRestricted ? "T" : "F";
                entity.AnUserChg = userId;
                entity.AdTimeChg = DateTime.UtcNow;
                Context.SaveChanges();
            }
        }

        public List<string> GetRestrictedWorkers()
        {
            // Returns only the worker codes of rows flagged "T", materialized as a list.
            return DbEntitySet.Where(x => x.AcRestrictWorkerLoc == "T").Select(x => x.AcWorker).ToList();
        }
        #endregion
    }
}
