/*
 * Describes a multi-select element whose chosen items are stored together as one string,
 * GetWhereComa.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Collections.Generic;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class MultiselectElement : ElementBase
    {
        public string GetWhereComa { get; set; }

        public MultiselectElement()
        {
            GetWhereComa = "";
        }

        public MultiselectElement(string className = "", List<string> items = null, int inputRequired = -1, int visible = -1, int autoFill = -1)
            : base(className, inputRequired, visible, autoFill)
        {
            // Items are joined with semicolons, so ["A", "B"] gives "A;B", and a null list gives
            // an empty string.
            GetWhereComa = items != null ? string.Join(";", items) : string.Empty;
        }
    }
}
