/*
 * Serializes a whole form as XML with the root element Form: the form's ClassName and Name become
 * attributes, its position and size plain int elements, and each control a child element named
 * after its property. Every control property starts as an element object with a fixed control
 * class name and default values, so a new template already describes all of its controls. When
 * XmlSerializer reads XML into it, controls absent from the input keep these initial objects.
 */
using LanreVex.WebApi.XmlModels.Elements;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using LanreVex.WebApi.XmlModels;

namespace LanreVex.WebApi.XmlModels
{
    [XmlRoot("Form")]
    public class WorkOrderIdentTemplate
    {
        [XmlAttribute("ClassName")]
        public string ClassName { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// InputRequired, Left, Top, Width and Height have no initialiser, so they stay 0 until
        /// set, unlike the -1 defaults of the elements.
        /// </summary>
        public int InputRequired { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// The report control starts with an empty report and with InputRequired, Visible and
        /// AutoFill at -1.
        /// </summary>
        public ReportElement fVrsta { get; set; } = new ReportElement("TdlReports", "", -1, -1, -1);

        /// <summary>
        /// The page control starts on the page named cOsnPod.
        /// </summary>
        public PageControlElement dlPageControl { get; set; } = new PageControlElement("TdlcxPageControl", "cOsnPod", -1);

        /// <summary>
        /// Image combo boxes start with ItemIndex "-1" and ReadOnly 0.
        /// </summary>
        public ComboBoxElement fVrstaNabave { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox", "-1", 0, -1, -1, -1);

        public ComboBoxElement fRavnanje { get; set; } = new ComboBoxElement("TdlcxLabeledImageComboBox", "-1", 0, -1, -1, -1);

        /// <summary>
        /// Lookup and text edits start with empty Text, ReadOnly 0 and the three base flags at -1.
        /// </summary>
        public TextElement fEmbal { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fVrstaMat { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        /// <summary>
        /// Labeled text edits share TextElement defaults with the lookups, and only the ClassName
        /// written to the XML differs.
        /// </summary>
        public TextElement fNazivCenika { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fCena1Naziv { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fCena2Naziv { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fCena3Naziv { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fCena4Naziv { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        /// <summary>
        /// Plain combo boxes use the same defaults as the image combo boxes above and differ only
        /// in ClassName.
        /// </summary>
        public ComboBoxElement fCena1 { get; set; } = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, -1, -1);

        public ComboBoxElement fCena2 { get; set; } = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, -1, -1);

        public ComboBoxElement fCena3 { get; set; } = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, -1, -1);

        public ComboBoxElement fCena4 { get; set; } = new ComboBoxElement("TdlcxLabeledComboBox", "-1", 0, -1, -1, -1);

        /// <summary>
        /// Check boxes start with Checked, ReadOnly and State at 0 and Visible at 0; besides the
        /// date edits, they are the only elements here whose Visible starts at 0.
        /// </summary>
        public StateElement fBrezCen { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public TextElement fSkladisce { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        /// <summary>
        /// fTipSubj, like fKlasif, fKlasif2 and fCustTariff, uses the TDaCBLookupComboBox class,
        /// while the other lookups use TDaLookupComboBox.
        /// </summary>
        public TextElement fTipSubj { get; set; } = new TextElement("TDaCBLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fKupec { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        /// <summary>
        /// Date edits start with EditValue "0", not the empty string that the parameterless
        /// DateElement uses, and with Visible 0.
        /// </summary>
        public DateElement fDateValid { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        public StateElement fNaZalogi { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public StateElement fCenRazred { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public DateElement fDateValidFrom { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        public DateElement fDateValidTo { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        /// <summary>
        /// Radio groups start on ItemIndex 0 with Enabled -1 and ReadOnly 0.
        /// </summary>
        public RadioGroupElement bTipCenika { get; set; } = new RadioGroupElement("TdlcxRadioGroup", 0, -1, 0, -1, -1, -1);

        /// <summary>
        /// Number edits start with Value "0".
        /// </summary>
        public NumberElement fStevPrazen { get; set; } = new NumberElement("TdlcxLabeledNumberEdit", "0", 0, -1, -1, -1);

        public NumberElement fKolicAll { get; set; } = new NumberElement("TdlcxLabeledNumberEdit", "0", 0, -1, -1, -1);

        public RadioGroupElement fKolicina { get; set; } = new RadioGroupElement("TdlcxRadioGroup", 0, -1, 0, -1, -1, -1);

        public DateElement fActionDate { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        public TextElement fIdent { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fKlasif { get; set; } = new TextElement("TDaCBLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fKlasif2 { get; set; } = new TextElement("TDaCBLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fTS { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fCustTariff { get; set; } = new TextElement("TDaCBLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fKoda { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fDobavitelj { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        public TextElement fNaziv { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        /// <summary>
        /// These date edits share the same defaults as fDateValid, fDateValidFrom and fDateValidTo:
        /// EditValue "0", ReadOnly 0 and Visible 0.
        /// </summary>
        public DateElement fRokVeljOD { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        public DateElement fRokVeljDO { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        public TextElement fExtItemCode { get; set; } = new TextElement("TdlcxLabeledTextEdit", "", 0, -1, -1, -1);

        public TextElement fExtItemSubject { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        /// <summary>
        /// Passing null items leaves GetWhereComa empty for both multi-selects.
        /// </summary>
        public MultiselectElement fVrstaMS { get; set; } = new MultiselectElement("TdlSetOfItem", null, -1, -1, -1);

        public MultiselectElement fSkladisca { get; set; } = new MultiselectElement("TdlWarehouse", null, -1, -1, -1);

        public StateElement fBrezEmbal { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public RadioGroupElement bAktivna { get; set; } = new RadioGroupElement("TdlcxRadioGroup", 0, -1, 0, -1, -1, -1);

        public StateElement fIzpisOpis { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public StateElement fIzpisOpomba { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        /// <summary>
        /// Like fStevPrazen and fKolicAll, these number edits keep Value as a string, so the XML
        /// holds it as text.
        /// </summary>
        public NumberElement fKosLevel { get; set; } = new NumberElement("TdlcxLabeledNumberEdit", "0", 0, -1, -1, -1);

        public NumberElement fKosKolic { get; set; } = new NumberElement("TdlcxLabeledNumberEdit", "0", 0, -1, -1, -1);

        public StateElement fMaterial { get; set; } = new StateElement("TdlcxCheckBox", 0, 0, 0, -1, 0, -1);

        public TextElement fValuta { get; set; } = new TextElement("TDaLookupComboBox", "", 0, -1, -1, -1);

        public DateElement fDatum { get; set; } = new DateElement("TdlcxLabeledDateEdit", "0", 0, -1, 0, -1);

        /// <summary>
        /// The two DB lookup fields use TextElement with the same defaults as the other lookups.
        /// </summary>
        public TextElement facFieldSA { get; set; } = new TextElement("TdlcxLabeledDBLookupComboBox", "", 0, -1, -1, -1);

        public TextElement facFieldSB { get; set; } = new TextElement("TdlcxLabeledDBLookupComboBox", "", 0, -1, -1, -1);
    }
}
