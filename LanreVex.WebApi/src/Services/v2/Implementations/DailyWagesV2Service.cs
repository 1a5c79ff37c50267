/*
 * Manages travel allowance settings: daily-wage headers keyed by code, their dated values keyed by
 * code and date, and mileage entries keyed by date. Each change goes through a manager and is
 * committed with IUnitOfWork.Save, and results are mapped back to contract types with AutoMapper.
 * Methods return null rather than throwing when a record to add already exists for its key or a
 * manager returns nothing. Changing the date of a value or mileage entry is done as a delete
 * followed by an add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.v2.Implementations
{
    public class DailyWagesV2Service : IDailyWagesV2Service
    {
        private readonly ITHrSetTrvlDaManager _tHrSetTrvlDaManager;
        private readonly ITHrSetTrvlKmManager _tHrSetTrvlKmManager;
        private readonly ITHrSetTrvlManager _tHrSetTrvlManager;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public DailyWagesV2Service(ITHrSetTrvlDaManager tHrSetTrvlDaManager,
            ITHrSetTrvlKmManager tHrSetTrvlKmManager,
            ITHrSetTrvlManager tHrSetTrvlManager,
            IUnitOfWork unitOfWork,
            IMapper mapper)
        {
            _tHrSetTrvlDaManager = tHrSetTrvlDaManager;
            _tHrSetTrvlKmManager = tHrSetTrvlKmManager;
            _tHrSetTrvlManager = tHrSetTrvlManager;
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Loads each header's latest value with a separate query per wage and copies its limits,
        /// currency and date onto the row; wages with no value keep the mapped defaults.
        /// </summary>
        public List<DailyWage> GetAllDailyWages()
        {
            var query = _tHrSetTrvlManager.GetAllDailyWages();
            List<DailyWage> mappedDailyWages = _mapper.ProjectTo<DailyWage>(query).ToList();

            foreach (var dailyWage in mappedDailyWages)
            {
                var lastDailyWageValue = _tHrSetTrvlDaManager.GetLastDailyWageValue(dailyWage.DailyAllow);
                if (lastDailyWageValue != null)
                {
                    dailyWage.PriceTo = lastDailyWageValue.anPriceTo;
                    dailyWage.PriceAbove = lastDailyWageValue.anPriceAbove;
                    dailyWage.Currency = lastDailyWageValue.acCurrency;
                    dailyWage.Date = lastDailyWageValue.adDate;
                }
            }

            return mappedDailyWages;
        }

        /// <summary>
        /// Returns null when the code is already taken. The header is saved before its value is
        /// added. Only the first supplied value is stored, and the result's first entry is replaced
        /// by the mapped saved record.
        /// </summary>
        public DailyWageDetails AddDailyWage(DailyWageDetails dailyWage, int userId)
        {
            var existing = _tHrSetTrvlManager.GetByCode(dailyWage.DailyAllow);
            if (existing != null)
                return null;

            _tHrSetTrvlManager.AddDailyWage(dailyWage, userId);
            _unitOfWork.Save();

            if (dailyWage.DailyWages != null && dailyWage.DailyWages.Any())
            {
                var addedDailyWageValue = _tHrSetTrvlDaManager.AddDailyWageValue(dailyWage.DailyWages.FirstOrDefault(), userId);
                _unitOfWork.Save();
                if (addedDailyWageValue != null)
                    dailyWage.DailyWages[0] = _mapper.Map<DailyWageValue>(addedDailyWageValue);
            }

            return dailyWage;
        }

        /// <summary>
        /// Values with QId 0 are new and are added only if no value exists for the same code and
        /// date; otherwise they stay unchanged in the result. Values with a QId are updated in
        /// place. All value changes share one save after the loop.
        /// </summary>
        public DailyWageDetails UpdateDailyWage(DailyWageDetails dailyWage, int userId)
        {
            var updatedDailyWage = _tHrSetTrvlManager.UpdateDailyAllow(dailyWage, userId);
            _unitOfWork.Save();

            if (updatedDailyWage == null)
                return null;

            if (dailyWage.DailyWages != null && dailyWage.DailyWages.Any())
            {
                for (int i = 0; i < dailyWage.DailyWages.Count; i++)
                {
                    var dailyWageValue = dailyWage.DailyWages[i];
                    if (dailyWageValue.QId == 0)
                    {
                        var existing = _tHrSetTrvlDaManager.GetById(dailyWageValue.DailyAllow, dailyWageValue.Date);
                        if (existing == null)
                        {
                            var added = _tHrSetTrvlDaManager.AddDailyWageValue(dailyWageValue, userId);
                            if (added != null)
                                dailyWage.DailyWages[i] = _mapper.Map<DailyWageValue>(added);
                        }
                    }
                    else
                    {
                        var updated = _tHrSetTrvlDaManager.UpdateDailyWageValue(dailyWageValue, userId);
                        if (updated != null)
                            dailyWage.DailyWages[i] = _mapper.Map<DailyWageValue>(updated);
                    }
                }

                _unitOfWork.Save();
            }

            return dailyWage;
        }

        public DailyWageValue AddDailyWageValue(DailyWageValue dailyWageValue, int userId)
        {
            var existing = _tHrSetTrvlDaManager.GetById(dailyWageValue.DailyAllow, dailyWageValue.Date);
            if (existing != null)
                return null;

            var added = _tHrSetTrvlDaManager.AddDailyWageValue(dailyWageValue, userId);
            _unitOfWork.Save();

            if (added != null)
                return _mapper.Map<DailyWageValue>(added);

            return null;
        }

        /// <summary>
        /// model.Date is the stored date and DailyWageValue.Date the requested one; Date.Value
        /// throws when the latter is null. If a value stored on the 1st is requested for the 2nd,
        /// null is returned when the 2nd is taken; otherwise the 1st is deleted and a new record
        /// added. Only the day is compared, so a time-only change takes the plain update.
        /// </summary>
        public DailyWageValue UpdateDailyWageValue(UpdateDailyWageValue model, int userId)
        {

            if (model.Date.Date != model.DailyWageValue.Date.Value.Date)
            {
                var existing = _tHrSetTrvlDaManager.GetById(model.DailyWageValue.DailyAllow, model.DailyWageValue.Date);
                if (existing != null)
                    return null;

                _tHrSetTrvlDaManager.DeleteDailyWageValue(model.DailyWageValue.DailyAllow, model.Date);
                // QId 0 marks the re-added value as new, as in UpdateDailyWage.
                model.DailyWageValue.QId = 0;
                var added = _tHrSetTrvlDaManager.AddDailyWageValue(model.DailyWageValue, userId);
                _unitOfWork.Save();

                return _mapper.Map<DailyWageValue>(added);
            }
            else
            {
                var updated = _tHrSetTrvlDaManager.UpdateDailyWageValue(model.DailyWageValue, userId);
                _unitOfWork.Save();

                if (updated != null)
                    return _mapper.Map<DailyWageValue>(updated);
            }

            return null;
        }

        /// <summary>
        /// A second entry for the same date returns null.
        /// </summary>
        public Mileage AddMileage(Mileage mileage, int userId)
        {
            var existing = _tHrSetTrvlKmManager.GetById(mileage.Date);
            if (existing != null)
                return null;

            var mapMileage = _mapper.Map<LanreVex.WebApiDomain.Models.THrSetTrvlKm>(mileage);
            var added = _tHrSetTrvlKmManager.AddMileage(mapMileage, userId);
            _unitOfWork.Save();

            if (added != null)
                return _mapper.Map<Mileage>(added);

            return null;
        }

        /// <summary>
        /// Same delete-and-re-add scheme as UpdateDailyWageValue, keyed by date only; the plain
        /// update locates the entry by the stored date model.Date.
        /// </summary>
        public Mileage UpdateMileage(UpdateMileage model, int userId)
        {
            if (model.Date.Date != model.Mileage.Date.Value.Date)
            {
                var existing = _tHrSetTrvlKmManager.GetById(model.Mileage.Date);
                if (existing != null)
                    return null;

                _tHrSetTrvlKmManager.DeleteMileage(model.Date);
                var mapMileage = _mapper.Map<LanreVex.WebApiDomain.Models.THrSetTrvlKm>(model.Mileage);
                // anQId 0 marks the mapped entry as new before it is added.
                mapMileage.anQId = 0;
                var added = _tHrSetTrvlKmManager.AddMileage(mapMileage, userId);
                _unitOfWork.Save();

                return _mapper.Map<Mileage>(added);
            }
            else
            {
                var updated = _tHrSetTrvlKmManager.UpdateMileage(model.Date, model.Mileage, userId);
                _unitOfWork.Save();

                if (updated != null)
                    return _mapper.Map<Mileage>(updated);
            }

            return null;
        }

        /// <summary>
        /// Returns null when no header has the code; otherwise the header with all its values.
        /// </summary>
        public DailyWageDetails GetDailyWageByCode(string dailyWageCode)
        {
            var dailyWage = _mapper.Map<DailyWage>(_tHrSetTrvlManager.GetByCode(dailyWageCode));
            var dailyWageValues = _mapper.Map<List<DailyWageValue>>(_tHrSetTrvlDaManager.GetDailyWageValues(dailyWageCode));

            if (dailyWage != null)
                return new DailyWageDetails { DailyAllow = dailyWage.DailyAllow, Name = dailyWage.Name, DailyWages = dailyWageValues };

            return null;
        }

        /// <summary>
        /// Checks existence first, so a missing code returns null without a save.
        /// </summary>
        public DailyWage DeleteDailyWage(string dailyWageCode)
        {
            var existing = _tHrSetTrvlManager.GetByCode(dailyWageCode);
            if (existing != null)
            {
                var deletedDailyWage = _tHrSetTrvlManager.DeleteDailyWage(dailyWageCode);
                _unitOfWork.Save();

                return _mapper.Map<DailyWage>(deletedDailyWage);
            }

            return null;
        }

        /// <summary>
        /// Saves even when nothing was deleted; null then means no value matched the code and date.
        /// </summary>
        public DailyWageValue DeleteDailyWageValue(string dailyAllow, DateTime date)
        {
            var dailyWageValue = _tHrSetTrvlDaManager.DeleteDailyWageValue(dailyAllow, date);
            _unitOfWork.Save();

            if (dailyWageValue != null)
                return _mapper.Map<DailyWageValue>(dailyWageValue);

            return null;
        }

        /// <summary>
        /// Null only when the manager returns null; an empty result maps to an empty list.
        /// </summary>
        public List<Mileage> GetMileage()
        {
            var mileageResult = _tHrSetTrvlKmManager.GetMilage();
            if (mileageResult != null)
                return _mapper.Map<List<Mileage>>(mileageResult);

            return null;
        }

        public Mileage DeleteMileage(DateTime date)
        {
            var mileage = _tHrSetTrvlKmManager.DeleteMileage(date);
            _unitOfWork.Save();

            if (mileage != null)
                return _mapper.Map<Mileage>(mileage);

            return null;
        }
    }
}
