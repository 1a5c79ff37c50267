using System.Collections.Generic;
using Microsoft.AspNetCore.Http;

namespace LanreVex.WebApi.Contracts.v2.Email
{
    /// <summary>
    /// The e-mail form EmailV2Controller receives. It stands in the WebApi, not in the contracts
    /// library, because the uploaded files are ASP.NET Core's IFormFile.
    /// </summary>
    public class SendEmailBaseFormRequest
    {
        public string From { get; set; }
        public List<string> To { get; set; }
        public List<string> Cc { get; set; }
        public List<string> Bcc { get; set; }
        public string ReplyToEmail { get; set; }
        public string ReplyToName { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public class SendEmailFormRequest : SendEmailBaseFormRequest
    {
        public List<IFormFile> Attachments { get; set; }
    }

    public class SendEmailFormDocumentsIdRequest : SendEmailBaseFormRequest
    {
    }
}
