using System.Windows.Forms;

namespace LogCollector.Forms
{
    /// <summary>
    /// Modal window that reports an error the program did not handle: its message and, below it,
    /// the details.
    /// </summary>
    public partial class GlobalErrorForm : Form
    {
        /// <param name="message">Text of the error.</param>
        /// <param name="details">More about the error, e.g. the call stack; may be empty.</param>
        /// <param name="isFatal">True when the program cannot go on after the error; the caption
        /// then says so.</param>
        public GlobalErrorForm(string message, string details, bool isFatal)
        {
            InitializeComponent();
            lblMessage.Text = message;
            txtDetails.Text = details;
            if (isFatal)
                Text = "Fatal error";
        }
    }
}
