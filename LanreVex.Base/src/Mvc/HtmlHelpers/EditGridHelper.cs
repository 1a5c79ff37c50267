/*
 * Declares the option enums for an editable grid's columns and filters, and a filter description
 * that a settings delegate fills in. Every enum member has an explicit number, so reordering the
 * members keeps their values.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using LanreVex_Data;
using LanreVex_Data.Localizations;

namespace LanreVex.Base.Mvc.HtmlHelpers
{
    public enum EditGridHelperSettingsColumnType
    {
        Text = 0,
        Numeric = 1,
        Money = 2,        
        Boolean = 3,
        ProgressNumeric = 4,
        ProgressMoney = 5,
        IncreaseNumeric = 6,
        IncreaseMoney = 7
    }

    public enum EditGridHelperSettingsColumnAlign
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum EditGridHelperFilterType
    {
        TextBox = 0,
        ComboBox = 1,
        CheckBox = 2
    }

    /// <summary>
    /// Describes one grid filter: its control kind, caption and name, an optional data source with
    /// value and text field names, and the current value. The text fields start empty, while Name,
    /// DataSource and Value start null.
    /// </summary>
    public class EditGridHelperFilter
    {
        private object _DataSource;
        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }

        private string _ValueField = "";
        public string ValueField
        {
            get { return _ValueField; }
            set { _ValueField = value; }
        }

        private string _TextField = "";
        public string TextField
        {
            get { return _TextField; }
            set { _TextField = value; }
        }

        private EditGridHelperFilterType _type;
        public EditGridHelperFilterType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _caption = "";
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Starts true, so a checkbox filter allows the undetermined state unless the settings turn
        /// it off.
        /// </summary>
        private bool _CheckBoxUndeterminedState = true;
        public bool CheckBoxUndeterminedState
        {
            get { return _CheckBoxUndeterminedState; }
            set { _CheckBoxUndeterminedState = value; }
        }

        private object _Value;
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Field defaults are set before the delegate runs, so the delegate overrides them.
        /// DynamicInvoke wraps any exception the delegate throws in a TargetInvocationException.
        /// </summary>
        public EditGridHelperFilter(Action<EditGridHelperFilter> settings)
        {
            settings.DynamicInvoke(this);
        }

    }


}
