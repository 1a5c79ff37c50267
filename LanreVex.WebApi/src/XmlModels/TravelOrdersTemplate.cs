/*
 * Describes a second form for XmlSerializer with the same layout rules as the vacation template.
 * The root element is Form, ClassName and Name are root attributes, and each other public property
 * is written as a child element named after it. Defaults come from initializers and survive
 * deserialization for any element the input leaves out. This template differs in its dimensions
 * and its set of controls. It also has a MultiselectElement and a ReportElement given a non-empty
 * second argument, and the System.Collections.Generic import exists for the List<string> used in
 * that multiselect initializer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LanreVex.WebApi.XmlModels.Elements;

namespace LanreVex.WebApi.XmlModels
{
    /// <summary>
    /// Because this class shares the root name Form with CalculateVacationTemplate, a document is
    /// read as this class only when the serializer is created for this type.
    /// </summary>
    [XmlRoot("Form")]
    public class TravelOrdersTemplate
    {
        /// <summary>
        /// Left and Top default to 0; they and the other int properties below are written as
        /// elements, not attributes.
        /// </summary>
        public int Left { get; set; }
        public int Top { get; set; }
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; } = "TPotNalIzpisKriterij";
        [XmlAttribute("Name")]
        public string Name { get; set; } = "PotNalIzpisKriterij";
        public int InputRequired { get; set; } = -1;
        public int Width { get; set; } = 1262;
        public int Height { get; set; } = 608;
        /// <summary>
        /// The second string argument differs from the one in CalculateVacationTemplate's page
        /// control; each template keeps its own default for it.
        /// </summary>
        public PageControlElement pcKriterij { get; set; } = new PageControlElement("TdlcxPageControl", "gbKriteriji", -1);
        public ScrollBoxElement scrKriteriji { get; set; } = new ScrollBoxElement("TScrollBox", -1);
        /// <summary>
        /// Each check box is built with six numbers. cbRetNote and dbcbSeNeIzplacuje pass 0 as the
        /// fifth number, where the other three pass -1, so their defaults differ only there.
        /// </summary>
        public StateElement cbRetNote { get; set; } = new StateElement("TdlcxCheckBox", 0, 0,0,-1,0,-1);
        public StateElement dbcbOdobreno { get; set; } = new StateElement("TdlcxCheckBox", 0, 0,0,-1,-1,-1);
        public StateElement dbcbPotrjeno { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0,-1,-1,-1);
        public StateElement dbcbSeNeIzplacuje { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0,-1,0,-1);
        public StateElement dbcbSluzbeno { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0,-1,-1,-1);
        public TextElement fDnevnica { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,0,-1);
        public TextElement fKljuc { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,-1,-1);
        public TextElement fKljucDo { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,-1,-1);
        /// <summary>
        /// fKraj is the only text element here whose first number argument is -1 rather than 0.
        /// </summary>
        public TextElement fKraj { get; set; } = new TextElement("TdlcxLabeledTextEdit","", -1,-1,0,-1);
        public TextElement fPosta { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,0,-1);
        public TextElement fStatus { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,-1,-1);
        public TextElement fTipStroska { get; set; } = new TextElement("TDaLookupComboBox", "",0,-1,-1,-1);
        public NumberElement fToleranca { get; set; } = new NumberElement("TdlcxLabeledNumberEdit","0",0,-1,0,-1);
        /// <summary>
        /// fVValuti is the only text element here with non-empty default text, EUR. A new form
        /// writes that value, and input XML can override it.
        /// </summary>
        public TextElement fVValuti { get; set; } = new TextElement("TDaLookupComboBox","EUR",0,-1,0,-1);
        public TextElement fZaValuto { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,0,-1);
        public DateElement fDatumIzplacilaDO { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumIzplacilaOD { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumDO { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumOD { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumOdhodaDO { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumOdhodaOD { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumPrihodaDO { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumPrihodaOD { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumStroskaDO { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDatumStroskaOD { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDateCalcDo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public DateElement fDateCalcOd { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,-1,-1);
        public ComboBoxElement fTypeIRek { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","-1",0,-1,0,-1);
        public DateElement fadDatePayTo { get; set; } = new DateElement("TdlcxLabeledDateEdit","0",0,-1,0,-1);
        /// <summary>
        /// bCostRek and fanType start at "0", whereas fTypeIRek starts at "-1".
        /// </summary>
        public ComboBoxElement bCostRek { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","0",0,-1,0,-1);
        public ComboBoxElement fanType { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox","0",0,-1,0,-1);
        public TextElement fTipStroskaEx { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,0,-1);
        public TextElement fSubjekt { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,0,-1);
        public TextElement fDrzava { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,0,-1);
        public TextElement fStrN { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,0,-1);
        public TextElement fOddelek { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,0,-1);
        public TextElement fDelavec { get; set; } = new TextElement("TDaCBLookupComboBox","",0,-1,-1,-1);
        public TextElement fREGSTEVAVTO { get; set; } = new TextElement("TDaLookupComboBox","",0,-1,-1,-1);
        /// <summary>
        /// Casting null to List&lt;string&gt; makes the compiler pick the MultiselectElement
        /// constructor whose second parameter accepts a list, so a null list is passed.
        /// </summary>
        public MultiselectElement fPoslDog { get; set; } = new MultiselectElement("TdlDocType", (List<string>)null,-1,-1,-1);
        /// <summary>
        /// fVrsta here passes "RPT_3C8" as its second argument, where the vacation template passes
        /// an empty string; the value is passed to the constructor as given.
        /// </summary>
        public ReportElement fVrsta { get; set; } = new ReportElement("TdlReports", "RPT_3C8",-1,-1,-1);
    }
}
