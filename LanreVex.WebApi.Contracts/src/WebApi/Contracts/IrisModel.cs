/*
 * A caption and description in a given language with nested items. Each item is numbered by AnNo
 * and carries its own caption, description and language.
 */
using System.Collections.Generic;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class IrisModel
    {
        public int Qid { get; set; }
        public int HelpContext { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// Starts null, so the list must be created before items are added.
        /// </summary>
        public List<IrisItemModel> Items { get; set; }
    }

    public class IrisItemModel
    {
        public int Qid { get; set; }
        public int AnNo { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
    }
}
