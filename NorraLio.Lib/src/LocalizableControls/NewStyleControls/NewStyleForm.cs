/*
 * Applies the same LocalizeID, DefaultValue and BaseText text routing as LocalizableForm to a
 * System.Windows.Forms.Metro.Form. The constructor runs InitializeComponent, which builds a
 * component container and a gray Metro StatusStrip along the bottom of a 240 by 169 client area.
 * InitializeComponent's caption assignment goes through the overridden Text setter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    public class NewStyleForm : System.Windows.Forms.Metro.Form, ILocalizableControl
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
                // DefaultValue is read after the ID is stored, so it must already be set to reach
                // SetLocalizableText; otherwise "" is passed.
                _localizeID = value;
                if (string.IsNullOrEmpty(this.DefaultValue))
                    ControlLocalizer.SetLocalizableText(this, "");
                else
                {
                    ControlLocalizer.SetLocalizableText(this, this.DefaultValue);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Obsolete("Do not use Text property, use LocalizeID or BaseText instead")]
        public override string Text
        {
            get { return base.Text; }
            // This also receives the "NewStyleForm" caption assigned in InitializeComponent.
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
                // The fallback becomes the visible caption only when Utils.IsRealDesignMode is
                // true.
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

        #region Component Designer generated code

        /// <summary>
        /// Stays null until InitializeComponent creates the Container that the status strip is
        /// constructed with.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Metro.StatusStrip statusStrip1;

        /// <summary>
        /// The layout fits the 2-pixel padding: the strip is 240 - 2*2 = 236 wide and sits at y
        /// 145, so its 22-pixel height ends at 167 = 169 - 2.
        /// </summary>
        public NewStyleForm()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, and before the base form cleans
            // up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                     typeof(NewStyleForm));
            this.statusStrip1 = new System.Windows.Forms.Metro.StatusStrip(components);
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Gray;
            this.statusStrip1.Location = new System.Drawing.Point(2, 145);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(236, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // NewStyleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 169);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewStyleForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "NewStyleForm";
            this.Controls.SetChildIndex(this.statusStrip1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
