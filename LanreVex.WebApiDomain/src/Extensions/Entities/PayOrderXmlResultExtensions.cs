/*
 * Splits one set of XML result rows into two outputs: the joined XML text and a list of error
 * entries. Each method skips rows whose relevant column equals "%".
 */
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class PayOrderXmlResultExtensions
    {
        public static string ToXmlContent(this IEnumerable<PayOrderXmlResult> xmlResult)
        {
            // Joins MyXml in input order and drops values equal to "%". Null entries join as empty
            // text, and an empty input gives an empty string.
            return string.Concat(xmlResult.Where(q => q.MyXml != "%").Select(q => q.MyXml)) ;
        }

        public static IEnumerable<PayOrderXmlError> ToXmlErrors(this IEnumerable<PayOrderXmlResult> xmlResult)
        {
            // ToList runs the filter now, so the source is read once and the list is a snapshot.
            // For example, rows with AcKey "%" and "K1" yield one error, for K1.
            return xmlResult.Where(q => q.AcKey != "%").Select(q => new PayOrderXmlError
            {
                AcKey = q.AcKey,
                Iris = q.AnIris,
                OrdinalNumber = q.AnNo,
                ErrorText = q.AcErrorText
            }).ToList();
        }

    }
}
