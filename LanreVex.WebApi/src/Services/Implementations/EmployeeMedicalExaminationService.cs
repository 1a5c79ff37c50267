/*
 * Manages an employee's medical examination records and the lookup lists used when editing them.
 * Reads come from a view manager, while Create, Update and Delete go through the table manager,
 * followed by a unit-of-work Save. Create also copies the worker's active job details onto the new
 * record. The lookup methods filter reference rows by optional search text and return key/value or
 * richer lookup items.
 */
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts.v2;

namespace LanreVex.WebApi.Services.Implementations
{
    public class EmployeeMedicalExaminationService: IEmployeeMedicalExaminationService
    {
        private readonly ITHrPrsnMedExamManager _tHrPrsnMedExamManager;
        private readonly IVHrPrsnMedExamManager _vHrPrsnMedExamManager;
        private readonly ITHrSetMedNoteManager _tHrSetMedNoteManager;
        private readonly ITHrSetInspectManager _tHrSetInspectManager;
        
        private readonly IVHrPrsnjobManager _vHrPrsnjobManager;
        
        private readonly IUnitOfWork _unitOfWork;

        private readonly IMapper _mapper;

        public EmployeeMedicalExaminationService(ITHrPrsnMedExamManager tHrPrsnMedExamManager, IVHrPrsnMedExamManager vHrPrsnMedExamManager, ITHrSetMedNoteManager tHrSetMedNoteManager, ITHrSetInspectManager tHrSetInspectManager, IVHrPrsnjobManager vHrPrsnjobManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _tHrPrsnMedExamManager    = tHrPrsnMedExamManager;
            _vHrPrsnMedExamManager    = vHrPrsnMedExamManager;
            _tHrSetMedNoteManager     = tHrSetMedNoteManager;
            _tHrSetInspectManager     = tHrSetInspectManager;
            _vHrPrsnjobManager        = vHrPrsnjobManager;
            _unitOfWork               = unitOfWork;
            _mapper                   = mapper;
        }

        public IEnumerable<EmployeeMedicalExamination> GetByWorker(string worker)
        {
            return _mapper.ProjectTo<EmployeeMedicalExamination>(_vHrPrsnMedExamManager.GetByWorker(worker)).ToList();
        }

        public EmployeeMedicalExamination Create(EmployeeMedicalExamination model)
        {
            var itemToSave = _mapper.Map<THrPrsnMedExam>(model);

            // Only a job flagged active with "T" is used; if several match, the first the manager
            // returns wins.
            var job = _vHrPrsnjobManager.GetByWorker(itemToSave.AcWorker).FirstOrDefault(x => x.AcActive == "T");
            // With no active job, the responsible, job and department fields keep whatever the
            // mapping put there.
            if (job != null)
            {
                itemToSave.AcResponsable = job.CalcLeader;
                itemToSave.AcJob = job.AcJob;
                itemToSave.AcDept = job.AcDept;
            }
            
            // The record returned by Add, not the input model, is mapped back and returned after
            // the Save.
            var result = _tHrPrsnMedExamManager.Add(itemToSave);
            _unitOfWork.Save();

            return _mapper.Map<EmployeeMedicalExamination>(result);
        }

        public EmployeeMedicalExamination Update(EmployeeMedicalExamination model)
        {
            var itemToSave = _mapper.Map<THrPrsnMedExam>(model);
            
            var result = _tHrPrsnMedExamManager.Update(itemToSave);
            _unitOfWork.Save();

            return _mapper.Map<EmployeeMedicalExamination>(result);
        }

        public StatusResponse Delete(string worker, int id)
        {
            // The manager reports whether it deleted a row; Save runs only when it did, and
            // otherwise NotOk is returned with nothing committed.
            var result = _tHrPrsnMedExamManager.Delete(worker, id);
            
            if (result)
            {
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }

            return StatusResponse.NotOk();
        }

        public IEnumerable<LookupResponse> GetMedNoteLookup(string search = "")
        {
            var query = _tHrSetMedNoteManager.GetAll();
            // A null or empty search returns every note; otherwise only names containing the text
            // are kept.
            if (!string.IsNullOrEmpty(search))
            {
                query = query.Where(x => x.AcName.Contains(search));
            }

            // The numeric note id becomes a string key, and ToList runs the query before
            // returning.
            return query.Select(x => new LookupResponse { Key = x.AnInspectNoteId.ToString(), Value = x.AcName }).ToList();
        }

        public IEnumerable<SetInspectLookup> GetSetInspectLookup(string dept, string search = "")
        {
            // Rows with an empty department apply to every department, so they are returned
            // together with rows that match the given department.
            var query = _tHrSetInspectManager
                .GetAll()
                .Where(x => x.AcType == "1" && (x.AcDept == string.Empty || x.AcDept == dept));
            
            
            if (!string.IsNullOrEmpty(search))
            {
                query = query.Where(x => x.AcName.Contains(search));
            }

            // Results are sorted by name before projection, and each item carries the id,
            // performer and periodical value along with the name.
            var res = query.OrderBy(x => x.AcName).Select(x => 
                                                  new SetInspectLookup { 
                                                      Key = x.AnQid,
                                                      Name = x.AcName,
                                                      Performer = x.AcPerformer,
                                                      Periodical = x.AnPeriodical
                                                  }).ToList();

            return res;
        }
    }
}
