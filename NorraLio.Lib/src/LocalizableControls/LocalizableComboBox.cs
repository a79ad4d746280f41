/*
 * Derives from the WinForms ComboBox so that its edit text goes through ControlLocalizer. Writes
 * to LocalizeID or Text reach ControlLocalizer.SetLocalizableText, and BaseText touches base.Text
 * directly. The text forwarded by LocalizeID is the DefaultValue present at that moment, so the
 * order of assignment matters.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraLio.Lib.LocalizableControls
{

    public class LocalizableComboBox : ComboBox, ILocalizableControl
    {
        /// <summary>
        /// Stays -1 until LocalizeID is assigned.
        /// </summary>
        private int _localizeID = -1;
        private string defaultValue;

        public int LocalizeID
        {
            get { return _localizeID; }
            set
            {
                // Stored before SetLocalizableText is called; an empty or null DefaultValue
                // becomes "".
                _localizeID = value;
                if (string.IsNullOrEmpty(this.DefaultValue))
                    ControlLocalizer.SetLocalizableText(this, "");
                else
                    ControlLocalizer.SetLocalizableText(this, this.DefaultValue);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Obsolete("Do not use Text property, use LocalizeID or BaseText instead")]
        public override string Text
        {
            get { return base.Text; }
            // Text set from code goes to ControlLocalizer, while the getter returns base.Text,
            // including what the user has typed.
            set { ControlLocalizer.SetLocalizableText(this, value); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DefaultValue
        {
            get { return this.defaultValue; }
            set
            {
                this.defaultValue = value;
                // Copied to base.Text only when Utils.IsRealDesignMode is true.
                if (Utils.IsRealDesignMode)
                {
                    this.BaseText = value;
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string BaseText
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
    }
}
