namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// NewStyleButton
    /// </summary>
    public partial class NewStyleButton : MetroControls.MetroButton, ILocalizableControl
    {
        private string defaultValue;
        private int _localizeID = -1;
        private Color normalColor = Color.Black;
        private Color disabledColor = Color.DarkGray;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewStyleButton"/> class.
        /// </summary>
        public NewStyleButton()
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
                {
                    ControlLocalizer.SetLocalizableText(this, this.DefaultValue);
                }
            }
        }

        /// <summary>
        /// It will not supported, only LocalizeID property will accept from localization
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Do not use Text property, use LocalizeID or BaseText instead")]
        public override string Text
        {
            get
            {
                return base.Text;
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
                return this.defaultValue;
            }

            set
            {
                this.defaultValue = value;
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
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Override onPaint for change foreground color printing
        /// </summary>
        /// <param name="pe">Paintevent Args</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.Enabled)
            {
                if (this.ForeColor != this.normalColor)
                {
                    this.ForeColor = this.normalColor;
                }
            }
            else
            {
                if (this.ForeColor != this.disabledColor)
                {
                    this.ForeColor = this.disabledColor;
                }
            }

            base.OnPaint(pe);
        }
    }
}
