/*
 * Describes a date edit that holds its value as the string EditValue, plus a ReadOnly flag.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class DateElement : ElementBase
    {
        public string EditValue { get; set; }

        public int ReadOnly { get; set; }

        public DateElement()
        {
            // The parameterless constructor leaves EditValue empty, while the parameterised one
            // defaults it to "0" and Visible to 0.
            EditValue = "";
            ReadOnly = 0;
        }

        public DateElement(string className = "", string editValue = "0", int readOnly = 0,
            int inputRequired = -1, int visible = 0, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            EditValue = editValue;
            ReadOnly = readOnly;
        }
    }
}
