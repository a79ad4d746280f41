using NorraLio.Lib.Properties;

namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// NewStyleHelpIcon
    /// </summary>
    public partial class NewStyleHelpIcon : UserControls.HelpIcon, ILocalizableControl
    {
        private int _localizeID = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewStyleHelpIcon"/> class.
        /// </summary>
        public NewStyleHelpIcon()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Localize ID mark
        /// </summary>
        public int LocalizeID
        {
            get
            {
                return this._localizeID;
            }

            set
            {
                this._localizeID = value;
                if (string.IsNullOrEmpty(this.DefaultValue))
                    ControlLocalizer.SetLocalizableText(this, "");
                else
                    ControlLocalizer.SetLocalizableText(this, this.DefaultValue);
            }
        }

        /// <summary>
        /// TooltipMessage
        /// </summary>
        public override string TooltipMessage
        {
            get
            {
                return _toolTipMessage;
            }
            set
            {
                ControlLocalizer.SetLocalizableText(this, value);
            }
        }

        /// <summary>
        /// Default value property, when localization LocalizeID not defined
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DefaultValue
        {
            get
            {
                return this._toolTipMessage;
            }

            set
            {
                this._toolTipMessage = value;
                // RealDesignMode set text when DefaultValue property is written 
                if (Utils.IsRealDesignMode)
                {
                    this.BaseText = value;
                }
            }
        }

        /// <summary>
        /// property for make localizable
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string BaseText
        {
            get
            {
                return this._toolTipMessage;
            }

            set
            {
                this._toolTipMessage = value;
            }
        }

        /// <summary>
        /// Mouse Enter handler.
        /// </summary>
        /// <param name="sender">The object which sent the event.</param>
        /// <param name="e">An event attributes.</param>
        private void PbHelpIcon_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }
    }
}
