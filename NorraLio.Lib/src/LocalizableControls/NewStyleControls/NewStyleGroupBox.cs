namespace NorraLio.Lib.LocalizableControls.NewStyleControls
{
    using System.Windows.Forms;

    /// <summary>
    ///    NewStyleGroupBox
    /// </summary>
    public partial class NewStyleGroupBox : LocalizableGroupBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewStyleGroupBox"/> class.
        /// </summary>
        public NewStyleGroupBox() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Paints the group box
        /// </summary>
        /// <param name="pe">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
    }
}
