namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System.ComponentModel;

    /// <summary>
    /// NewStyleHelpIcon icon
    /// </summary>
    public partial class NewStyleHelpIcon
    {
        /// <summary>
        /// Variable storing components of the control
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Release all used resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call; the null check
            // covers a container that was never created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs on both paths, after this class's cleanup, so the HelpIcon base releases its
            // own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов окна.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewStyleHelpIcon));
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbHelpIcon
            // 
            this.pbHelpIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbHelpIcon.Image")));
            this.pbHelpIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbHelpIcon.InitialImage")));
            this.pbHelpIcon.Location = new System.Drawing.Point(0, 0);
            this.pbHelpIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pbHelpIcon.MinimumSize = new System.Drawing.Size(23, 23);
            this.pbHelpIcon.Size = new System.Drawing.Size(23, 23);
            this.pbHelpIcon.MouseEnter += new System.EventHandler(this.PbHelpIcon_MouseEnter);
            // 
            // button1
            // 
            this.button1.Image = global::NorraLio.Lib.Properties.Resources.pbHelpIconNoBorder_Image;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.MinimumSize = new System.Drawing.Size(23, 23);
            this.button1.Size = new System.Drawing.Size(23, 23);
            // 
            // NewStyleHelpIcon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(23, 23);
            this.MinimumSize = new System.Drawing.Size(23, 23);
            this.Name = "NewStyleHelpIcon";
            this.Size = new System.Drawing.Size(23, 23);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
