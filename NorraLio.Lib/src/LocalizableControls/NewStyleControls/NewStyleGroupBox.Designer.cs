namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// NewStyleGroupBox
    /// </summary>
    public partial class NewStyleGroupBox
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
            // InitializeComponent always creates this container, but it is disposed only on an
            // explicit Dispose call, never from the finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs on both paths, after this class's cleanup, so the group box base class releases
            // its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
