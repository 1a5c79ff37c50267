/*
 * Describes a check box with three int settings, Checked, ReadOnly and State, all 0 by default.
 * The parameterised constructor also defaults Visible to 0, while the parameterless one keeps the
 * base's -1.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels.Elements
{
    public class StateElement : ElementBase
    {
        public int Checked { get; set; }

        public int ReadOnly { get; set; }

        public int State { get; set; }

        public StateElement()
        {
            Checked = 0;
            ReadOnly = 0;
            State = 0;
        }

        public StateElement(string className = "", int isChecked = 0, int readOnly = 0, int state = 0,
            int inputRequired = -1, int visible = 0, int autoFill = -1)
                : base(className, inputRequired, visible, autoFill)
        {
            Checked = isChecked;
            ReadOnly = readOnly;
            State = state;
        }
    }
}
