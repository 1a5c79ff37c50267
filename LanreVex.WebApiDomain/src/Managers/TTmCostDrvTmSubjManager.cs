/*
 * Manages rows that link a cost-driver code (AcCostDrv) to subjects, each with a subject type and
 * a share of costs, using the DbEntitySet inherited from BaseManager. Reads return IQueryable, so
 * callers can add filters before the query runs. The add, edit and remove methods only change
 * tracked entities on the PantheonDbContext, and nothing here saves them, so the caller must
 * persist the changes. UpdateSubjectsByType brings the stored subjects of one cost driver and type
 * into line with a requested list.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Managers
{
    public class TTmCostDrvTmSubjManager : BaseManager<TTmCostDrvTmSubj>, ITTmCostDrvTmSubjManager
    {

        public TTmCostDrvTmSubjManager(PantheonDbContext context) : base(context)
        {

        }
        public IQueryable<TTmCostDrvTmSubj> GetParticipantsByCase(string caseNumber)
        {
            return DbEntitySet.Where(x => x.AcCostDrv == caseNumber);
        }
        /// <summary>
        /// Copies the contract fields onto a new entity and returns the tracked instance. AnQId is
        /// not set here.
        /// </summary>
        public TTmCostDrvTmSubj AddParticipant(PaCostDrvTmSubject participant)
        {
            var item = DbEntitySet.Add(
                new TTmCostDrvTmSubj
                {
                    AcSubject = participant.Subject,
                    AcSubjType = participant.SubjType,
                    AcCostDrv = participant.CostDrv,
                    AnShareOfCosts = participant.ShareOfCosts
                }
                );
            return item.Entity;
        }
        /// <summary>
        /// Only the share of costs changes. An unknown Id returns null instead of throwing.
        /// </summary>
        public TTmCostDrvTmSubj EditParticipant(PaCostDrvTmSubject participant)
        {
            var item = DbEntitySet.Where(x=>x.AnQId==participant.Id).FirstOrDefault();
           
            if (item != null)
            {
                item.AnShareOfCosts = participant.ShareOfCosts;
            }
            return item;
        }

        /// <summary>
        /// Stages one row for each entry without checking for rows that already exist. A null list
        /// adds nothing and returns null.
        /// </summary>
        public List<string> Add(List<string> subjects, string costDrv, string subjectType)
        {
            if (subjects != null)
            {
                foreach (var subj in subjects)
                {
                    var newSubj = new TTmCostDrvTmSubj
                    {
                        AcCostDrv = costDrv,
                        AcSubject = subj,
                        AcSubjType = subjectType
                    };
                    DbEntitySet.Add(newSubj);
                }
            }
           

            return subjects;
        }

        public IQueryable<string> UpdateSubjectsByType(List<string> subjects, string costDrv, string subjectType)
        {
            //retrieving the db data
            var dataDb = DbEntitySet.Where(s => s.AcCostDrv == costDrv && s.AcSubjType == subjectType).ToList();
            // A null list becomes an empty set, which removes every stored subject of this type.
            // The set also drops duplicates. Example: with A and B stored and B, C, C requested,
            // the set is {B, C}, so C is added and A is removed.
            var subjectSet = new HashSet<string>(subjects ?? new List<string>());
            

            //add new participant
            foreach (var subj in subjectSet.Except(dataDb.Select(s => s.AcSubject)).ToList()) {

                DbEntitySet.Add(new TTmCostDrvTmSubj
                {
                    AcCostDrv = costDrv,
                    AcSubjType = subjectType,
                    AcSubject = subj
                });
            }

            //remove participants
            foreach (var dbSubj in dataDb.Where(dbSubj=>!subjectSet.Contains(dbSubj.AcSubject)).ToList())
            {
                // Removal is only staged. The returned query reads the database, so it shows these
                // adds and removes only after the context is saved.
                DbEntitySet.Remove(dbSubj);
            }

            //return entries from db
            return DbEntitySet.Where(s => s.AcCostDrv == costDrv && s.AcSubjType == subjectType).Select(s => s.AcSubject);
        }
        /// <summary>
        /// Does nothing when no row has this id.
        /// </summary>
        public void DeleteParticipant(int qId)
        {
            var item = DbEntitySet.Where(x => x.AnQId == qId).FirstOrDefault();

            if (item != null)
            {
                DbEntitySet.Remove(item);
               
            }

        }

        public TTmCostDrvTmSubj GetParticipantById(int qId)
        {
            return DbEntitySet.Where(x => x.AnQId == qId).FirstOrDefault();    
        }
        /// <summary>
        /// Uses the same lookup as GetParticipantById and returns null when no row matches.
        /// </summary>
        public TTmCostDrvTmSubj UpdateShareOfCosts(int qId, decimal shareOfCosts)
        {
            TTmCostDrvTmSubj participant = GetParticipantById(qId);
            if (participant != null)
            {
                participant.AnShareOfCosts = shareOfCosts;
            }

            return participant;
        }

        public IQueryable<TTmCostDrvTmSubj> GetParticipantsByCases(List<string> caseNumbers)
        {
            // The list acts as a set-membership filter on AcCostDrv, so an empty list matches no
            // rows.
            return DbEntitySet.Where(x => caseNumbers.Contains(x.AcCostDrv));
        }
    }
}
