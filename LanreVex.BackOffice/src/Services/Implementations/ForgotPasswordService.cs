/*
 * Builds outgoing email requests for a password reset link and for a newly issued password,
 * filling a stored HTML template or a format string with localized text. It also checks whether a
 * domain is registered in the master database. None of the methods sends mail or keeps state
 * between calls; each returns its result to the caller.
 */
using System.Linq;
using System;
using System.Web;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.BackOffice.Services.Implementations;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using LanreVex.BackOffice.Content.MailTemplates;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class ForgotPasswordService : IForgotPasswordService
    {
        public EmailMessageRequest CreateResetPassEmailRequest(ForgotPasswordRequest forgotPasswordRequest, string resetButtonUrl)
        {
            // Each localized value replaces every occurrence of its "@" token in the template, so
            // a token repeated in the markup is filled everywhere it appears.
            string mailTemplate = MailTemplateLoader.GetResourceContent("ResetPasswordMail")
                .Replace("@MailTelbeviaData", Localizer.Loc.MailTelbeviaData)
                .Replace("@MailFacebookTitle", Localizer.Loc.MailFacebookTitle)
                .Replace("@MailFacebookLink", Localizer.Loc.MailFacebookLink)
                .Replace("@MailLinkedInTitle", Localizer.Loc.MailLinkedInTitle)
                .Replace("@MailLinkedInLink", Localizer.Loc.MailLinkedInLink)
                .Replace("@MailInstagramTitle", Localizer.Loc.MailInstagramTitle)
                .Replace("@MailInstagramLink", Localizer.Loc.MailInstagramLink)
                .Replace("@MailHello", Localizer.Loc.MailHello)
                .Replace("@MailResetButtonText", Localizer.Loc.MailResetButtonText)
                .Replace("@MailText01", Localizer.Loc.MailText01)
                .Replace("@MailText02", Localizer.Loc.MailText02)
                .Replace("@MailText03", Localizer.Loc.MailText03)
                .Replace("@MailText04", Localizer.Loc.MailText04)
                .Replace("@MailText05", Localizer.Loc.MailText05)
                .Replace("@MailText06", Localizer.Loc.MailText06)
                .Replace("@MailText07", Localizer.Loc.MailText07)
                .Replace("@MailText08", Localizer.Loc.MailText08)
                .Replace("@MailText09", Localizer.Loc.MailText09)
                .Replace("@MailText10", Localizer.Loc.MailText10)
                .Replace("@MailText01", Localizer.Loc.MailText01)
                .Replace("@MailHref1", Localizer.Loc.MailHref1)
                .Replace("@MailHref2", Localizer.Loc.MailHref2);
            // These run after the localized text is inserted, so a "CurrentYear" or
            // "@resetButtonUrl" inside that text is replaced too. "CurrentYear" has no "@" prefix,
            // so any plain occurrence of that word is replaced, for example with 2024.
            string result = mailTemplate
                .Replace("CurrentYear", DateTime.Now.Year.ToString())
                .Replace("@resetButtonUrl", resetButtonUrl);
            // The request has exactly one recipient, the address taken from the incoming request.
            var emailMessageRequest = new EmailMessageRequest
            {
                EmailFrom = "noreply@mailer.example",
                EmailTo = new string[] { forgotPasswordRequest.Email },
                Message = result,
                Subject = Localizer.Loc.EmailPasswordRequestSubject
            };
            return emailMessageRequest;
        }

        public EmailMessageRequest SendPasswordByEmail(ForgotPasswordResponse forgotPasswordResponse)
        {
            // The password is substituted as argument 0 of the localized format string, so that
            // string's placeholders decide where it appears.
            string result = string.Format(Localizer.Loc.NewUserPassword, forgotPasswordResponse.Password);
            var emailMessageRequest = new EmailMessageRequest
            {
                EmailFrom = "noreply@mailer.example",
                EmailTo = new string[] { forgotPasswordResponse.Email },
                Message = result,
                Subject = Localizer.Loc.NewUserPasswordSubject
            };

            return emailMessageRequest;
        }

        public bool CheckDomainExists(string domain)
        {
            using (var ctx = new LanreVex.DataModel.MasterEntities.MasterEntityContext())
            {
                // The match is an exact equality on domain_name, and the context is disposed when
                // the method returns.
                return ctx.tRA_MasterComSite.FirstOrDefault(q => q.domain_name == domain) != null;
            }
        }
    }
}
