/*
 * Reads and edits mailbox rows through Entity Framework. It offers a keyword-filtered, paged
 * listing, a lookup by id with classification and login loaded, and two edits that only change
 * tracked state. Neither Update nor SetDefaultMailboxLogin saves, so the caller must save the
 * context afterward.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace LanreVex.WebApiDomain.Managers
{
    public class MailboxManager : BaseManager<TMnMailbox>, IMailboxManager
    {
        private readonly PantheonDbContext _context;

        public MailboxManager(PantheonDbContext context) : base(context)
        {
            _context = context;
        }

        public PagedResult<TMnMailbox> GetMailboxes(PagedRequest data)
        {
            // A null or empty Keywords makes the predicate true, so every mailbox passes;
            // otherwise AcName must contain the text. Classification and login are eagerly loaded
            // before Filter runs.
            var filtered = Get(out _, out _, x => !string.IsNullOrEmpty(data.Keywords) ? x.AcName.Contains(data.Keywords) : true, null, null,
                                new Expression<Func<TMnMailbox, object>>[] { x => x.ClassificationNavigation, x => x.LoginNavigation }, null, null)
                    .Filter(data);
            
            // Counting before Paginate makes TotalItems the size of the whole filtered set, not of
            // one page.
            return new PagedResult<TMnMailbox>
                    {
                        TotalItems = filtered.Count(),
                        Items = filtered.Paginate(data)
                    };
        }

        public TMnMailbox GetMailboxById(int id)
        {
            // SingleOrDefault gives null when no row has this id and throws if several do.
            return DbEntitySet.Include(x => x.ClassificationNavigation).Include(x => x.LoginNavigation)
                              .SingleOrDefault(x => x.AnQid == id);
        }

        public TMnMailbox Update(TMnMailbox model)
        {
            return DbEntitySet.Update(model).Entity;
        }

        public bool SetDefaultMailboxLogin(int MailboxId, int? LoginId)
        {            
            var mailbox = DbEntitySet.SingleOrDefault(x => x.AnQid == MailboxId);            

            if(mailbox == null)
            {
                return false;
            }

            // A null LoginId clears the default login; the method returns false only when no
            // mailbox matches.
            mailbox.AnLoginsQid = LoginId;

            return true;
        }
    }    
}
