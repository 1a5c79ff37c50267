/*
 * Describes a form as an object that XmlSerializer turns into XML and back. The class maps to a
 * root element named Form, ClassName and Name become attributes on that root, and every other
 * public property becomes a child element named exactly after the property. The property
 * initializers give a new instance a complete default form. The serializer builds the object with
 * its parameterless constructor before reading, so any element missing from incoming XML keeps the
 * default set here. The child element types come from the Elements namespace, and each control
 * property gets its own element instance.
 */
using System.Xml.Serialization;
using LanreVex.WebApi.XmlModels.Elements;

namespace LanreVex.WebApi.XmlModels
{
    /// <summary>
    /// Both templates use the same root name Form, so the root name alone does not tell which class
    /// a document belongs to; the serializer must be created for the intended type.
    /// </summary>
    [XmlRoot("Form")]
    public class CalculateVacationTemplate
    {
        /// <summary>
        /// Left and Top have no initializer, so they default to 0. Only ClassName and Name carry
        /// XmlAttribute, so Left and Top are written as child elements, not attributes.
        /// </summary>
        public int Left { get; set; }
        public int Top { get; set; }
        /// <summary>
        /// The XmlAttribute name is given explicitly, so renaming this property leaves the XML
        /// attribute unchanged. The element properties below have no such protection.
        /// </summary>
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; } = "TDopIzpis";
        [XmlAttribute("Name")]
        public string Name { get; set; } = "DopIzpis";
        /// <summary>
        /// InputRequired, Width and Height are plain element values; a new instance writes a Width
        /// of 1914 and a Height of 939, and XML carrying its own values replaces them on read.
        /// </summary>
        public int InputRequired { get; set; } = -1;
        public int Width { get; set; } = 1914;
        public int Height { get; set; } = 939;
        /// <summary>
        /// The positional constructor arguments fix each element's starting content. The element's
        /// XML shape is decided by the property's declared type, whatever string is passed first.
        /// </summary>
        public ReportElement fVrsta { get; set; } = new ReportElement("TdlReports", "", -1,-1,-1);
        public ListBoxElement lbFileNameVariables { get; set; } = new ListBoxElement("TdlcxListBox",-1, "",0,-1,-1,-1);
        public PageControlElement pcKriteriji { get; set; } = new PageControlElement("TdlcxPageControl", "tsKriteriji0", -1);
        public ScrollBoxElement scrKriteriji { get; set; } = new ScrollBoxElement("TScrollBox", -1);

        /// <summary>
        /// Element names are the property names exactly as written, including their mixed case, so
        /// renaming or recasing any of these properties changes the XML this class reads and writes
        /// and stops existing documents from matching.
        /// </summary>
        public StateElement cbAktivni { get; set; } = new StateElement("TdlcxCheckBox", 0,0,2,-1,-1,-1);
        public DateElement cbPrsnStatus { get; set; } = new DateElement("TdlcxLabeledCheckComboBox", "0", 0, -1,0,-1);
        public TextElement dblcDELOVNORAZMERJE { get; set; } = new TextElement("TdlcxLabeledLookupComboBox", "",0,-1,-1,-1);
        public TextElement dblcDopustLeto { get; set; } = new TextElement("TdlcxLabeledLookupComboBox", "",0,-1,-1,-1);
        public TextElement dblcSTATUSOld { get; set; } = new TextElement("TdlcxLabeledLookupComboBox", "",0,-1,0,-1);
        public TextElement dblupcDelovnoMesto { get; set; } = new TextElement("TdlcxLabeledLookupComboBox", "",0,-1,0,-1);
        public TextElement dblupcOddelek { get; set; } = new TextElement("TdlcxLabeledLookupComboBox", "",0,-1,0,-1);
        public DateElement dtpObdobjeDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,0,-1);
        public DateElement dtpObdobjeOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,0,-1);
        public TextElement eDopustLeto { get; set; } = new TextElement("TdlcxLabeledTextEdit", "",0,-1,0,-1);
        public StateElement fLanskiDopust { get; set; } = new StateElement("TdlcxCheckBox",0,0,0,-1,-1,-1);
        public StateElement fPayRollSendedByEMail { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, -1, -1);
        public TextElement fStrN { get; set; } = new TextElement("TDaLookupComboBox", "",0,-1,0,-1);
        public ComboBoxElement fTipOdsotnosti { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,-1,-1);
        public ComboBoxElement cmbPolPol { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,-1,-1);
        public NumberElement ednVredOd { get; set; } = new NumberElement("TdlcxLabeledNumberEdit","0",0,-1,-1,-1);
        public NumberElement ednVredDo { get; set; } = new NumberElement("TdlcxLabeledNumberEdit","0",0,-1,-1,-1);
        public StateElement fholidays { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0,-1,0,-1);
        public TextElement cbDeptMultiselect { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,-1,-1);
        public TextElement cbPrsnjobMultiselect { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,-1,-1);
        public TextElement cbWorkerMultiselect { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,-1,-1);
        public TextElement cbCostDrvMultiselect { get; set; } = new TextElement("TDaCBLookupComboBox", "",0,-1,-1,-1);
        /// <summary>
        /// fDopustDet is the only TextArrayElement here. The next property starts with a capital F,
        /// and XML names are case-sensitive, so its element is FDopustDetName, not fDopustDetName.
        /// </summary>
        public TextArrayElement fDopustDet { get; set; } = new TextArrayElement("TdlcxLabeledLookupComboBox","",0,-1,-1,-1);
        public TextElement FDopustDetName { get; set; } = new TextElement("TdlcxLabeledTextEdit","",-1,-1,-1,-1);
        public TextElement fAbsenceType { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,0,-1);
        public DateElement dtpZaposlitevDoOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpZaposlitevDoDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpDatumIzstopaOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpDatumIzstopaDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpDatumVstopaOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpDatumVstopaDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpZaposlenOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpZaposlenDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement dtpZaposlNadan { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public TextElement fAttachmentFormula { get; set; } = new TextElement("TdlcxLabeledPopupEdit","",0,-1,-1,-1);
        /// <summary>
        /// fExpName and scrPolPolPM share the ScrollBoxElement type with scrKriteriji, so all three
        /// serialize in the same shape even though fExpName is built with a different first string.
        /// </summary>
        public ScrollBoxElement fExpName { get; set; } = new ScrollBoxElement("TdlcxLabeledOpenDialogEdit", -1);
        public ComboBoxElement fPayrollSendingType { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,-1,-1);
        /// <summary>
        /// cmbA and cmbB start from the same arguments as cmbPolPol and fPayrollSendingType; each
        /// initializer creates a separate instance, so changing one never affects another.
        /// </summary>
        public ComboBoxElement cmbA { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,-1,-1);
        public ComboBoxElement cmbB { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,-1,-1);
        public ScrollBoxElement scrPolPolPM { get; set; } = new ScrollBoxElement("TScrollBox", -1);
        public DateElement fDateEnterFrom { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDateEnterTo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fAbsenceFrom { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fAbsenceTo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public TextElement facFieldSA { get; set; } = new TextElement("TdlcxLabeledDBTextEdit","",0,-1,-1,-1);
        public TextElement facFieldSB { get; set; } = new TextElement("TdlcxLabeledDBTextEdit","",0,-1,-1,-1);
        public TextElement facFieldSJ { get; set; } = new TextElement("TdlcxLabeledDBTextEdit","",0,-1,-1,-1);
    }
}
