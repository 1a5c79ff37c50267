/*
 * String constants naming XML element or property names by control kind. Values differ from member
 * names, for example Multiselect is "GetWhereComa" and Date is "EditValue", so always use the
 * constants. The class shares its name with System.Xml.XmlNodeType, so a file importing both
 * namespaces must qualify it.
 */
namespace LanreVex.WebApi.Enums
{
    public class XmlNodeType
    {
        public const string ReportType = "GetReport";
        public const string Text = "Text";
        public const string Multiselect = "GetWhereComa";
        public const string Checkbox = "Checked";
        public const string Radiobutton = "ItemIndex";
        public const string Date = "EditValue";
        public const string CheckedTexts = "CheckedTexts";
        public const string State = "State";
        public const string ReadOnly = "ReadOnly";
        public const string Visibility = "Visible";
        public const string Value = "Value";

    }
}
