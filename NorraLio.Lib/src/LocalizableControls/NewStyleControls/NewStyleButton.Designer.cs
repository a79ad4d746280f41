namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System.ComponentModel;

    /// <summary>
    /// NewStyleButton
    /// </summary>
    public partial class NewStyleButton
    {
        /// <summary>
        /// Variable storing components of the control
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Release all used resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; on the finalizer path
            // they may already have been collected.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs on both paths and after this class's cleanup, so the base button still releases
            // its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов окна.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NewStyleButton
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundColorHover = System.Drawing.Color.WhiteSmoke;
            this.BackgroundColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.BackgroundColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.ForeColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);
        }
    }
}
