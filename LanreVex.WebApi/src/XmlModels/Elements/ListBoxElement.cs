/*
 * Describes a list box with an int ItemIndex that defaults to -1, a CommaText string and a
 * ReadOnly flag of 0, on top of the ElementBase settings.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class ListBoxElement : ElementBase
    {
        public int ItemIndex { get; set; }

        public string CommaText { get; set; }

        public int ReadOnly { get; set; }

        public ListBoxElement()
        {
            ItemIndex = -1;
            CommaText = "";
            ReadOnly = 0;
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, which C# prefers over
        /// one that needs default arguments filled in.
        /// </summary>
        public ListBoxElement(string className = "", int itemIndex = -1, string commaText = "", int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            ItemIndex = itemIndex;
            CommaText = commaText;
            ReadOnly = readOnly;
        }
    }
}
