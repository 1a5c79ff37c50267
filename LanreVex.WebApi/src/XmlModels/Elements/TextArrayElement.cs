/*
 * Extends TextElement with TextArray. The parameterised constructor puts the same text into both
 * Text and TextArray, while the parameterless one leaves both empty.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class TextArrayElement : TextElement
    {
        public string TextArray { get; set; }

        public TextArrayElement()
        {
            TextArray = "";
        }

        public TextArrayElement(string className = "", string text = "", int readOnly = 0,
            int inputRequired = -1, int visible = -1, int autoFill = -1)
                : base(className, text, readOnly, inputRequired, visible, autoFill)
        {
            TextArray = text;
        }
    }
}
