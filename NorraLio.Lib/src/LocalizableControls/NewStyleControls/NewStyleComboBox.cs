/*
 * Extends LocalizableComboBox with a component container that the constructor creates and that is
 * released on disposal. Painting is passed to the base class unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    public class NewStyleComboBox : LocalizableComboBox
    {
        private IContainer components = null;

        public NewStyleComboBox()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, and before base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
