/*
 * Declares per-member source selectors for the AutoMapper profile, copying fields of database
 * entities and stored-procedure results into API contract objects, and back for imports. Each
 * method has the shape of the option callback that AutoMapper's ForMember takes, so it can be
 * passed as a method group; it only calls MapFrom with a lambda over the source and keeps no
 * state. Most are one-to-one field copies. Two mailbox members build display text with a fallback,
 * one granule member turns null into an empty string, and one import member converts a flag to
 * bool.
 */
using System;
using AutoMapper;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WFApi.Contracts;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Automapper конфигурация
    /// </summary>
    public partial class AutoMapperConfiguration : Profile
    {
        [Serializable]
        internal sealed partial class MemberMaps
        {
            /// <summary>
            /// Certificate maps read the source's user id and inserting-user id directly into int?
            /// destinations, and no default is put in their place.
            /// </summary>
            internal void MapCertificateUserId(IMemberConfigurationExpression<TPaCertificates, PaCertificate, int?> opt)
            {
                opt.MapFrom(s => s.AnUserId);
            }

            internal void MapCertificateUserIns(IMemberConfigurationExpression<TPaCertificates, PaCertificate, int?> opt)
            {
                opt.MapFrom(s => s.AnUserIns);
            }

            /// <summary>
            /// Mailbox maps start here. Each reads one TMnMailbox member; only the classification
            /// and login names below combine values or fall back.
            /// </summary>
            internal void MapMailboxQid(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int> opt)
            {
                opt.MapFrom(s => s.AnQid);
            }

            /// <summary>
            /// Keeps the raw classification id next to the label built by MapMailboxClassification,
            /// so the contract carries both.
            /// </summary>
            internal void MapMailboxClassificationQid(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int?> opt)
            {
                opt.MapFrom(s => s.AnClassificationQid);
            }

            internal void MapMailboxClassification(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                // With the navigation loaded, AcType "A" and AcTypeDesc "Inbound" give "A -
                // Inbound". A null AcTypeDesc gives "A - ", because string + treats null as empty.
                // Without the navigation, the id is printed instead, for example 5 gives "5".
                opt.MapFrom(s => s.ClassificationNavigation != null
                    ? s.ClassificationNavigation.AcType + " - " + s.ClassificationNavigation.AcTypeDesc
                    : s.AnClassificationQid.ToString());
            }

            internal void MapMailboxDirection(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int?> opt)
            {
                opt.MapFrom(s => s.AnDirection);
            }

            internal void MapMailboxGuid(IMemberConfigurationExpression<TMnMailbox, PaMailbox, Guid> opt)
            {
                opt.MapFrom(s => s.AcGuid);
            }

            internal void MapMailboxIcon(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                opt.MapFrom(s => s.AcIcon);
            }

            internal void MapMailboxIdentify(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                opt.MapFrom(s => s.AcIdentify);
            }

            /// <summary>
            /// Raw login id; MapMailboxLoginName below turns the same id into a user name when the
            /// login navigation is loaded.
            /// </summary>
            internal void MapMailboxLoginsQid(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int?> opt)
            {
                opt.MapFrom(s => s.AnLoginsQid);
            }

            internal void MapMailboxLoginName(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                // The same fallback pattern as the classification. A loaded LoginNavigation with
                // AcUserName "ops" gives "ops". Without it, AnLoginsQid 12 gives "12".
                opt.MapFrom(s => s.LoginNavigation != null ? s.LoginNavigation.AcUserName : s.AnLoginsQid.ToString());
            }

            internal void MapMailboxName(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                opt.MapFrom(s => s.AcName);
            }

            internal void MapMailboxSubject(IMemberConfigurationExpression<TMnMailbox, PaMailbox, string> opt)
            {
                opt.MapFrom(s => s.AcSubject);
            }

            /// <summary>
            /// Audit fields (times here, user ids below) are copied as they are into nullable
            /// destinations. No current time or user is put in place of a missing value.
            /// </summary>
            internal void MapMailboxTimeChg(IMemberConfigurationExpression<TMnMailbox, PaMailbox, DateTime?> opt)
            {
                opt.MapFrom(s => s.AdTimeChg);
            }

            internal void MapMailboxTimeIns(IMemberConfigurationExpression<TMnMailbox, PaMailbox, DateTime?> opt)
            {
                opt.MapFrom(s => s.AdTimeIns);
            }

            internal void MapMailboxUserChg(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int?> opt)
            {
                opt.MapFrom(s => s.AnUserChg);
            }

            internal void MapMailboxUserIns(IMemberConfigurationExpression<TMnMailbox, PaMailbox, int?> opt)
            {
                opt.MapFrom(s => s.AnUserIns);
            }

            /// <summary>
            /// These maps from the TPaLogins entity fill id, user id and user name; among the maps
            /// shown, only the stored-procedure result maps below supply a password.
            /// </summary>
            internal void MapLoginQid(IMemberConfigurationExpression<TPaLogins, PaMailboxLogin, int> opt)
            {
                opt.MapFrom(s => s.AnQid);
            }

            internal void MapLoginUserId(IMemberConfigurationExpression<TPaLogins, PaMailboxLogin, int?> opt)
            {
                opt.MapFrom(s => s.AnUserId);
            }

            internal void MapLoginUserName(IMemberConfigurationExpression<TPaLogins, PaMailboxLogin, string> opt)
            {
                opt.MapFrom(s => s.AcUserName);
            }

            /// <summary>
            /// PpaLoginsReadResult maps onto the same PaMailboxLogin contract and also copies
            /// AcPassword. A login read through it carries that value, while one mapped from
            /// TPaLogins by these maps does not.
            /// </summary>
            internal void MapLoginReadQid(IMemberConfigurationExpression<PpaLoginsReadResult, PaMailboxLogin, int> opt)
            {
                opt.MapFrom(s => s.AnQid);
            }

            internal void MapLoginReadPassword(IMemberConfigurationExpression<PpaLoginsReadResult, PaMailboxLogin, string> opt)
            {
                opt.MapFrom(s => s.AcPassword);
            }

            internal void MapLoginReadUserId(IMemberConfigurationExpression<PpaLoginsReadResult, PaMailboxLogin, int?> opt)
            {
                opt.MapFrom(s => s.AnUserId);
            }

            internal void MapLoginReadUserName(IMemberConfigurationExpression<PpaLoginsReadResult, PaMailboxLogin, string> opt)
            {
                opt.MapFrom(s => s.AcUserName);
            }

            /// <summary>
            /// Financial report maps copy only the balance-of-account text and the name from
            /// THeFinReport.
            /// </summary>
            internal void MapFinReportBalanceOfAcct(IMemberConfigurationExpression<THeFinReport, PaFinReport, string> opt)
            {
                opt.MapFrom(s => s.AcBalanceOfAcct);
            }

            internal void MapFinReportName(IMemberConfigurationExpression<THeFinReport, PaFinReport, string> opt)
            {
                opt.MapFrom(s => s.AcName);
            }

            /// <summary>
            /// TPaWorkflowDefinition members use lower-camel names (anId, acName), unlike the other
            /// entities, and the lambdas must match them exactly.
            /// </summary>
            internal void MapWorkflowDefinitionId(IMemberConfigurationExpression<TPaWorkflowDefinition, PaWorkflowDefinition, int> opt)
            {
                opt.MapFrom(s => s.anId);
            }

            internal void MapWorkflowDefinitionName(IMemberConfigurationExpression<TPaWorkflowDefinition, PaWorkflowDefinition, string> opt)
            {
                opt.MapFrom(s => s.acName);
            }

            internal void MapWorkflowDefinitionWorkflow(IMemberConfigurationExpression<TPaWorkflowDefinition, PaWorkflowDefinition, string> opt)
            {
                opt.MapFrom(s => s.acWorkflow);
            }

            internal void MapWorkflowDefinitionIdentify(IMemberConfigurationExpression<TPaWorkflowDefinition, PaWorkflowDefinition, string> opt)
            {
                opt.MapFrom(s => s.acIdentify);
            }

            internal void MapWorkflowDefinitionNote(IMemberConfigurationExpression<TPaWorkflowDefinition, PaWorkflowDefinition, string> opt)
            {
                opt.MapFrom(s => s.acNote);
            }

            /// <summary>
            /// List item maps take id, name, identify and note, but not acWorkflow, so list items
            /// get no workflow value from these maps.
            /// </summary>
            internal void MapWorkflowListItemId(IMemberConfigurationExpression<TPaWorkflowDefinition, WorkflowDefinitionListItem, int> opt)
            {
                opt.MapFrom(s => s.anId);
            }

            internal void MapWorkflowListItemName(IMemberConfigurationExpression<TPaWorkflowDefinition, WorkflowDefinitionListItem, string> opt)
            {
                opt.MapFrom(s => s.acName);
            }

            internal void MapWorkflowListItemIdentify(IMemberConfigurationExpression<TPaWorkflowDefinition, WorkflowDefinitionListItem, string> opt)
            {
                opt.MapFrom(s => s.acIdentify);
            }

            internal void MapWorkflowListItemNote(IMemberConfigurationExpression<TPaWorkflowDefinition, WorkflowDefinitionListItem, string> opt)
            {
                opt.MapFrom(s => s.acNote);
            }

            internal void MapGranuleGranule(IMemberConfigurationExpression<TPaGranules, PaGranule, string> opt)
            {
                // A missing value maps to an empty string rather than null, so consumers of
                // PaGranule always receive a non-null granule text.
                opt.MapFrom(s => s.AcValue ?? string.Empty);
            }

            internal void MapGranuleName(IMemberConfigurationExpression<TPaGranules, PaGranule, string> opt)
            {
                opt.MapFrom(s => s.AcName);
            }

            /// <summary>
            /// AnUserId goes into a non-nullable int on PaGranule, unlike the int? user ids of the
            /// other contracts.
            /// </summary>
            internal void MapGranuleUserId(IMemberConfigurationExpression<TPaGranules, PaGranule, int> opt)
            {
                opt.MapFrom(s => s.AnUserId);
            }

            /// <summary>
            /// Import maps run both ways between ImportMailbox and ImportMailboxData; this
            /// direction covers icon, name, subject and the marked flag.
            /// </summary>
            internal void MapImportIcon(IMemberConfigurationExpression<ImportMailbox, ImportMailboxData, string> opt)
            {
                opt.MapFrom(s => s.AcIcon);
            }

            internal void MapImportName(IMemberConfigurationExpression<ImportMailbox, ImportMailboxData, string> opt)
            {
                opt.MapFrom(s => s.AcName);
            }

            internal void MapImportSubject(IMemberConfigurationExpression<ImportMailbox, ImportMailboxData, string> opt)
            {
                opt.MapFrom(s => s.AcSubject);
            }

            internal void MapImportMarked(IMemberConfigurationExpression<ImportMailbox, ImportMailboxData, bool> opt)
            {
                // The destination is a bool, so AcMarked goes through BooleanHelper.FlagToBoolean
                // instead of being copied; which flag values count as true is decided in that
                // helper.
                opt.MapFrom(s => BooleanHelper.FlagToBoolean(s.AcMarked));
            }

            /// <summary>
            /// The reverse direction copies icon, name and subject back. No method here maps the
            /// bool Marked value back to AcMarked.
            /// </summary>
            internal void MapImportDataIcon(IMemberConfigurationExpression<ImportMailboxData, ImportMailbox, string> opt)
            {
                opt.MapFrom(s => s.Icon);
            }

            internal void MapImportDataName(IMemberConfigurationExpression<ImportMailboxData, ImportMailbox, string> opt)
            {
                opt.MapFrom(s => s.Name);
            }

            internal void MapImportDataSubject(IMemberConfigurationExpression<ImportMailboxData, ImportMailbox, string> opt)
            {
                opt.MapFrom(s => s.Subject);
            }
        }
    }
}
