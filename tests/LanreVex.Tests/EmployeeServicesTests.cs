using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Implementations.v2;
using LanreVex.WebApi.Services.v2.Implementations;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Xunit;
using static LanreVex.Tests.MoveTests;

namespace LanreVex.Tests
{
    public class EmployeeServicesTests
    {
        [Fact]
        public void EditingAManualRecordOfAnotherDayDeletesOnlyTheRecordsItOverlaps()
        {
            var stored = new[]
            {
                new FHrCalendarOverlapCheck202 { AnQId = 1, AdDateStart = DateTime.Today, AdDateEnd = DateTime.Today.AddDays(1).AddSeconds(-1) },
                new FHrCalendarOverlapCheck202 { AnQId = 2, AdDateStart = DateTime.Today.AddDays(-3).AddHours(9), AdDateEnd = DateTime.Today.AddDays(-3).AddHours(12) }
            };
            var deleted = new List<int>();
            var calendar = (ITPACalendarManager)Of(typeof(ITPACalendarManager), new Dictionary<string, Func<object[], object>>
            {
                ["GetCalendarOverlapCheck"] = a => stored.Where(r => r.AdDateStart <= (DateTime?)a[3] && r.AdDateEnd >= (DateTime?)a[2]).AsQueryable(),
                ["Delete"] = a => { deleted.Add((int)a[0]); return null; }
            });
            var persons = (IThrPrsnManager)Of(typeof(IThrPrsnManager), new Dictionary<string, Func<object[], object>> { ["GetWorkerCodeByUserId"] = a => "W1" });

            Construct<TimeRecordsV2Service>(calendar, persons).EditRecord(new TimeRecord
            {
                AnQId = 5, SaveManualRecord = true, DateStart = DateTime.Today.AddDays(-3).AddHours(8), DateEnd = DateTime.Today.AddDays(-3).AddHours(10)
            }, 7);

            Assert.Equal(new[] { 2 }, deleted);
        }

        [Fact]
        public void AnAutomaticVacationCalculationWithoutChosenEmployeesKeepsToTheChosenDepartments()
        {
            var calculated = new List<string[]>();
            var service = Construct<CalculateVacationV2Service>(
                Of(typeof(IvhrPrsnCalendarAuthoManager), new Dictionary<string, Func<object[], object>>
                {
                    ["GetWorkersForVacation"] = a => new[] { new VHrPrsnCalendarAutho { AcWorker = "W1", AcDept = "D1" }, new VHrPrsnCalendarAutho { AcWorker = "W2", AcDept = "D2" } }
                }),
                Of(typeof(ITPaSysParamSysManager), new Dictionary<string, Func<object[], object>> { ["Get"] = a => new[] { new TPaSysParamSys { AcLocalization = "SI" } }.AsQueryable() }),
                Of(typeof(IThrPrsnManager), new Dictionary<string, Func<object[], object>> { ["GetById"] = a => new[] { new THrPrsn { AcWorker = (string)a[0] } }.AsQueryable() }),
                Of(typeof(ITHrPrsnVacationManager), new Dictionary<string, Func<object[], object>>
                {
                    ["CalculateAutomatic"] = a => { calculated.Add(((IEnumerable<string>)a[0]).ToArray()); return new List<string>(); }
                }));

            foreach (var employees in new[] { new List<string>(), new List<string> { "" } })
            {
                service.CalculateVacation(new VacationCreateRequest
                {
                    VacationInfo = new VacationInfo { CalculationType = "A", Employees = employees, Departments = new List<string> { "D1" }, CanUpdateOthers = true }
                }, 7);
            }

            Assert.Equal(new[] { new[] { "W1" }, new[] { "W1" } }, calculated);
        }

        [Fact]
        public void SavingAWorkersExperiencesCalculatesTheirLengthOfService()
        {
            var calculatedFor = new List<string>();
            var records = (ITHrPrsnEmplRecManager)Of(typeof(ITHrPrsnEmplRecManager), new Dictionary<string, Func<object[], object>>
            {
                ["GetAllByWorker"] = a => new THrPrsnEmplRec[0].AsQueryable(),
                ["GetByWorkerAndId"] = a => new THrPrsnEmplRec[0].AsQueryable(),
                ["Add"] = a => new THrPrsnEmplRec { AcWorker = "W1", AnId = 1 },
                ["LOSCalculations"] = a => { calculatedFor.Add(((THrPrsnEmplRec)a[0]).AcWorker); return null; }
            });

            Construct<WorkBookV2Service>(records).SaveWorkerExperiences(new List<EmployeeWorkExperience> { new EmployeeWorkExperience { Worker = "W1", Begin = new DateTime(2020, 1, 1) } });

            Assert.Equal(new[] { "W1" }, calculatedFor);
        }

        // A training entry moved to another worker is stored under a new QId before the old one
        // is deleted.
        [Fact]
        public void ATrainingEntryMovedToAnotherWorkerIsStoredBeforeTheOldOneIsDeleted()
        {
            var calls = new List<string>();
            var service = Construct<EducationV2Service>(
                Of<IVHrPrsnFuncKnowAuthoManager>(new() { ["GetByQId"] = a => (int)a[0] == 9 ? new VHrPrsnFuncKnowAutho { AcWorker = "W1" } : null }),
                Of<ITHrPrsnFuncKnowManager>(new()
                {
                    ["Add"] = a => { calls.Add("add " + ((THrPrsnFuncKnow)a[0]).AnQId); return a[0]; },
                    ["Delete"] = a => { calls.Add("delete " + a[0]); return true; }
                }),
                new AutoMapper.MapperConfiguration(c => c.AddProfile(new LanreVex.WebApi.AutoMapperEducationConfiguration())).CreateMapper());

            service.UpdateEducation(new LanreVex.WebApi.Contracts.v2.EducationDto { QId = 9, Worker = "W2" });

            Assert.Equal(new[] { "add 0", "delete 9" }, calls);
        }
    }
}
