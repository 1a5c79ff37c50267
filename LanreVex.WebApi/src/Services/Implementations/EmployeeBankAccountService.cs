/*
 * Reads and writes an employee's bank accounts through the bank manager. AutoMapper maps between
 * the EmployeeBankAccount contract and the THeSetSubjBank entity, and changes are committed
 * through the unit of work. Create numbers each account by worker and account type and stamps the
 * insert time and user. Update edits an account in place unless its account type changed; in that
 * case it deletes the row and recreates it. Update and Delete both turn SQL Server error 547, a
 * constraint conflict, into an "in use" answer instead of an exception. SaveBankAccounts sends
 * each item of a batch to Create or Update according to its QId.
 */
using AutoMapper;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Implementations
{
    public class EmployeeBankAccountService : IEmployeeBankAccountService
    {
        private readonly ITHeSetSubjBankManager _bankManager;
        private readonly IVHeSetPayRefTemplateManager _payRefTemplateManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public EmployeeBankAccountService(ITHeSetSubjBankManager bankManager, IVHeSetPayRefTemplateManager payRefTemplateManager, IUnitOfWork unitOfWork, IMapper mapper)
        {
            _bankManager = bankManager;
            _payRefTemplateManager = payRefTemplateManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public IEnumerable<EmployeeBankAccount> GetByWorker(string worker)
        {
            // ProjectTo builds the projection into the manager's query, and ToList runs it before
            // the method returns.
            return _mapper.ProjectTo<EmployeeBankAccount>(_bankManager.GetSubjectBanks(worker, null)).ToList();
        }

        public EmployeeBankAccount Create(EmployeeBankAccount model, int userId)
        {

            THeSetSubjBank entity = _mapper.Map<THeSetSubjBank>(model);
            entity.AcType = model.AccountType;
            // The number comes from the manager for this worker and account type. It is set here
            // rather than taken from the model.
            entity.AnNo = _bankManager.GetNextNo(model.Worker, model.AccountType);
            entity.AdTimeIns = DateTime.UtcNow;
            entity.AnUserIns = userId;
            _bankManager.Create(entity);
            // Save commits everything the context tracks. That includes a removal queued by Update
            // just before Update calls this method.
            _unitOfWork.Save();
            return _mapper.Map<EmployeeBankAccount>(entity);
        }

        public EmployeeBankAccount Update(EmployeeBankAccount model, int userId)
        {
            var entity = _bankManager.GetByQId(model.QId);
            if (null == entity)
            {
                return null;
            }

            // A changed account type is not edited in place. The old row is queued for removal and
            // Create inserts a new row with a new number. Both changes are committed by the single
            // Save inside Create.
            if (entity.AcType != model.AccountType)
            {
                try
                {
                    _bankManager.Remove(entity);
                    return Create(model, userId);

                }
                catch (DbUpdateException ex)
                {
                    var sqlException = ex.InnerException as SqlException;
                    // Error 547 is a constraint conflict, such as the old row still being
                    // referenced elsewhere. When it occurs, the type change is abandoned; any
                    // other database error is rethrown.
                    if (sqlException != null && sqlException.Number == 547)
                    {
                        // The removal and the insert are taken back out of the change tracker so
                        // later saves do not repeat them.
                        _unitOfWork.DetachAllEntities();

                        // The caller gets the unchanged stored account flagged InUse, not the
                        // requested change.
                        var inUseModel = _mapper.Map<EmployeeBankAccount>(entity);
                        inUseModel.InUse = true;
                        return inUseModel;
                    }

                    throw;
                }
            }

            // When the type is the same, the model's values are mapped onto the tracked entity and
            // the user id is passed to the manager's Update.
            _mapper.Map(model, entity);
            _bankManager.Update(entity, userId);
            _unitOfWork.Save();
            return _mapper.Map<EmployeeBankAccount>(entity);
        }

        public StatusResponse Delete(string worker, string accountType, int no)
        {
            var entity = _bankManager.GetSubjectBanksWithAnNo(no, worker, accountType);
            // The lookup uses worker, account type and number. A missing row gives a plain NotOk.
            if (null == entity)
            {
                return StatusResponse.NotOk();
            }

            try
            {
                _bankManager.Remove(entity);
                _unitOfWork.Save();
                return StatusResponse.Ok();
            }
            catch (DbUpdateException ex)
            {
                var sqlException = ex.InnerException as SqlException;
                // A constraint conflict on delete is reported as NotOk with the "inUse" code.
                // Other database errors propagate.
                if (sqlException != null && sqlException.Number == 547)
                {
                    return StatusResponse.NotOk("inUse");
                }

                throw;
            }
        }

        public IEnumerable<PaSetPayRefTemplate> GetPayRefTemplates()
        {
            return _mapper.ProjectTo<PaSetPayRefTemplate>(_payRefTemplateManager.Get()).ToList();
        }

        public List<EmployeeBankAccount> SaveBankAccounts(string worker, List<EmployeeBankAccount> models, int userId)
        {
            List<EmployeeBankAccount> result = new List<EmployeeBankAccount>();
            // A blank worker or a null list yields an empty list, not an error.
            if (string.IsNullOrWhiteSpace(worker) || null == models)
            {
                return result;
            }

            foreach (var model in models)
            {
                // The worker argument overwrites whatever each model carried, so every account in
                // the batch goes to the same worker. The caller's model objects are changed as
                // well.
                model.Worker = worker;
                EmployeeBankAccount savedModel;
                // A QId of 0 marks a new account. Create and Update each call Save themselves, so
                // items are committed one at a time, not as one batch.
                if (model.QId == 0)
                {
                    savedModel = Create(model, userId);
                }
                else
                {
                    savedModel = Update(model, userId);
                    // An account whose QId is not found is left out of the result. An account
                    // returned with InUse set after a blocked type change is still included.
                    if (null == savedModel)
                    {
                        continue;
                    }
                }
                result.Add(savedModel);
            }
            return result;
        }
    }
}
