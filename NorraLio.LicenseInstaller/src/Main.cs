/*
 * Collects a registration key and a list of install folders, then writes a license into each
 * folder, or lets the user e-mail a key request instead. On load the form fills in the hardware
 * ID, reads known install folders from the current user's registry and shows or hides the Evaluate
 * buttons from the app settings. Register trims the key, checks it for the license type held in
 * LIGlobals and installs it into every listed folder. The request tab validates name, e-mail and
 * order number, builds a plain-text body and sends it asynchronously, keeping the send button
 * disabled until completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NorraLio.Lib;
using Microsoft.Win32;
using System.Configuration;
using NorraLio.LicenseInstaller.ACWebServiceRef;

namespace NorraLio.LicenseInstaller
{
    public partial class Main : Form
    {
        /// <summary>
        /// Shown by ShowRegKey when the server response passed to the second constructor is not
        /// successful.
        /// </summary>
        const string errorKeyMessage =
            "Sorry I was not able to retrieve the key from server, please request it manually thru the “I need to request my key fow”";

        public Main()
        {
            InitializeComponent();
        } // Main

        /// <summary>
        /// Runs ShowRegKey after InitializeComponent, so the text box exists; filling txtRegKey
        /// raises OnRegKeyTextChanged, which enables Register before the form is shown.
        /// </summary>
        public Main(RegKeyResponse regKeyResponse)
        {
            InitializeComponent();
            ShowRegKey(regKeyResponse);
        } // Main

        private void OnMainLoad(object sender, EventArgs e)
        {
            txtHardwareId.Text = LicenseInstaller.GetHardwareID();
            PopulateWithInstalledInstances();
            // Both Evaluate buttons, one on each tab, share this visibility.
            btnEvaluate.Visible = btnEvaluate2.Visible = AllowDemoMode();
        }

        private bool AllowDemoMode()
        {
            // A missing allowDemoMode setting means demo mode is allowed; a present value goes
            // through Boolean.Parse, which accepts only "true" or "false" in any case and throws a
            // FormatException for anything else, such as "yes", while the form is loading.
            if (ConfigurationManager.AppSettings["allowDemoMode"] != null)
                return Boolean.Parse(ConfigurationManager.AppSettings["allowDemoMode"]);
            else
                return true;
        }

        private void OnDontRememberCheckedChanged(object sender, EventArgs e)
        {
            // Filling the order number with the checkbox caption lets the required-order-number
            // check in ValidateInputs pass; unchecking empties the box, so that check fails again
            // until the user types a number.
            txtOrderNo.Text = chkDontRemember.Checked ? chkDontRemember.Text : string.Empty;
            txtOrderNo.ReadOnly = chkDontRemember.Checked;
        }

        /// <summary>
        /// Shared by the name, e-mail and order number boxes: any edit clears the error marks on
        /// all three, not just on the edited box.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(txtName, string.Empty);
            errorProvider.SetError(txtEmail, string.Empty);
            errorProvider.SetError(txtOrderNo, string.Empty);
        }

        /// <summary>
        /// Shared by both Evaluate buttons; closing goes through Main_FormClosing.
        /// </summary>
        private void OnBtnEvaluateClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnBtnPasteClick(object sender, EventArgs e)
        {
            txtRegKey.Text = Clipboard.GetText();
        }

        private void OnRegKeyTextChanged(object sender, EventArgs e)
        {
            // A key made only of spaces still enables the button; OnBtnRegisterClick trims it
            // before checking.
            btnRegister.Enabled = !string.IsNullOrEmpty(txtRegKey.Text);
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkRegisterInfo.LinkVisited = true;

            Utils.OpenLink("http://www.vendor.example/Help/Registration", e);
        }

        private void OnBtnAddClick(object sender, EventArgs e)
        {
            // A cancelled dialog adds nothing, and a folder that fails the Utils folder check is
            // dropped with no message.
            bool pathSelected = folderBrowserDialog.ShowDialog() == DialogResult.OK;
            if (!pathSelected)
                return;

            string path = folderBrowserDialog.SelectedPath;
            bool pathIsCorrect = Utils.IsMetaTraderFolder(path);
            if (pathIsCorrect)
                listBoxPaths.Items.Add(path);
        }

        private void OnBtnRemoveClick(object sender, EventArgs e)
        {
            RemoveSelectedPath();
        }

        /// <summary>
        /// Used by the Remove button and by the Delete key in the list. After removing, the same
        /// index is reselected if it still exists, else the first item: with three items, removing
        /// index 1 leaves two and selects index 1 (the former third item); removing index 2 leaves
        /// two and selects index 0.
        /// </summary>
        private void RemoveSelectedPath()
        {
            int index = listBoxPaths.SelectedIndex;

            bool selectionEstablished = (index >= 0);
            if (selectionEstablished)
            {
                listBoxPaths.Items.Remove(listBoxPaths.SelectedItem);

                bool pathListNotEmpty = (listBoxPaths.Items.Count > 0);
                if (pathListNotEmpty)
                {
                    bool pathSelectionIsCorrect = (index < listBoxPaths.Items.Count);
                    if (pathSelectionIsCorrect)
                        listBoxPaths.SelectedIndex = index;
                    else
                        listBoxPaths.SelectedIndex = 0;
                }

            }
        }

        private void OnBtnRegisterClick(object sender, EventArgs e)
        {
            string regKey = txtRegKey.Text.Trim();
            if (IsRegKeyValid(regKey))
            {
                PerformRegistration(regKey);
            }

        } // OnBtnRegisterClick

        /// <summary>
        /// The license type passed here must match the one sent in key requests, since both come
        /// from LIGlobals.LicenseType.
        /// </summary>
        private bool IsRegKeyValid(string regKey)
        {
            bool isValid = LicenseInstaller.CheckRegistrationKey(regKey, LIGlobals.LicenseType);

            if (!isValid)
            {
                MessageBox.Show("Registration key is invalid", "Error");
            }

            return isValid;
        } // IsRegKeyValid

        private void PerformRegistration(string regKey)
        {
            // Disabled for the whole attempt so a second click cannot start another registration;
            // each return path and the finally block enable it again.
            btnRegister.Enabled = false;

            // Registration stops here while the running-program check is true; the dialog's result
            // is not read, so Retry and Cancel both just return.
            if (Utils.IsMetaTraderRunning())
            {
                MessageBox.Show(UserMessages.MessageMetaTraderIsRunning,
                    "Warning", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                btnRegister.Enabled = true;
                return;
            }


            Cursor currentCursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Folders are installed in list order; an exception from one path jumps to the
                // catch, and the paths after it are not tried.
                foreach (string path in listBoxPaths.Items)
                    LicenseInstaller.Instance.InstallLicense(path, regKey);

                MessageBox.Show(UserMessages.MessageProductRegistered,
                    UserMessages.MessageCongratulations, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Close ends the application through Main_FormClosing; the finally block still
                // runs afterwards.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(UserMessages.MessageFailedToRegister + Environment.NewLine +
                      "Error message:" + Environment.NewLine + ex.Message,
                      UserMessages.MessageError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = currentCursor;
                btnRegister.Enabled = true;
            }
        }

        private void OnBtnSendRequestClick(object sender, EventArgs e)
        {
            SendKeyRequest();
        }

        private void SendKeyRequest()
        {
            // Stops at the first failing field, which gets the error mark.
            if (!ValidateInputs())
                return;

            string fromEmail = txtEmail.Text;
            string fromName = txtName.Text;

            string requestBody = GetRequestBody(fromEmail, fromName);
            string subject = String.Format("Key request from {0}", fromName);
            string toEmail = LIGlobals.VendorEmail;

            // Sets the culture on the UserMessages resources so the result dialogs shown by the
            // send callbacks use the application's current culture.
            UserMessages.Culture = Application.CurrentCulture;

            EmailSender eSender = new EmailSender();

            eSender.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(OnSendCompleted);
            eSender.SendSucceed += new System.Net.Mail.SendCompletedEventHandler(eSender_SendSucceed);

            // Re-enabled only in OnSendCompleted, the handler attached to SendCompleted above.
            btnSendRequest.Enabled = false;
            eSender.SendEmail(
                fromEmail,
                toEmail,
                subject,
                requestBody,
                null
            );
        }

        private void eSender_SendSucceed(object sender, AsyncCompletedEventArgs e)
        {
            MessageBox.Show(UserMessages.MessageThanksForRequest,
                UserMessages.MessageKeySuccessfullyRequested, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds a fixed key = value text: placeholders {0} to {4} fill name, id, email, memo and
        /// licencetype, {5} the free message and {6} the referral answer; price is always 1 and
        /// affiliate always empty. An empty referral box becomes "SKIPPED", while an empty message
        /// leaves a blank line.
        /// </summary>
        private string GetRequestBody(string clientEmail, string clientName)
        {
            string hardwareID = txtHardwareId.Text;
            string orderNo = txtOrderNo.Text;
            string licenseType = LIGlobals.LicenseType;
            string message = txtMessage.Text;

            string howDidYouKnow = txtHowDidYouKnow.Text;

            if (string.IsNullOrEmpty(howDidYouKnow))
                howDidYouKnow = "SKIPPED";

            string body =
                "name = {0}\r\n" +
                    "id = {1}\r\n" +
                    "email = {2}\r\n" +
                    "price = 1\r\n" +
                    "memo = {3}\r\n" +
                    "licencetype = {4}\r\n" +
                    "affiliate =\r\n" +
                    "_ _ _ _Forex Copier _ _ _ _ \r\n" +
                    "Message:\r\n" +
                    "{5}\r\n" +
                    "How did you know about us:\r\n" +
                    "{6}";

            body = String.Format(body,
                clientName, // name
                hardwareID, // id
                clientEmail, // email
                orderNo, // memo
                licenseType, // licencetype
                message,
                howDidYouKnow
            );

            return body;
        }

        private void OnSendCompleted(object sender, AsyncCompletedEventArgs args)
        {
            btnSendRequest.Enabled = true;
        }

        /// <summary>
        /// Each value name under the product's Instances key is taken as an install folder path;
        /// the values themselves are not read. If the product key or Instances is missing, the list
        /// stays empty.
        /// </summary>
        private void PopulateWithInstalledInstances()
        {
            RegistryKey key = Registry.CurrentUser;
            string path = String.Format(@"Software\{0}\{1}", "NorraLio", "Forex Copier");

            RegistryKey productKey = key.OpenSubKey(path, true);
            if (productKey == null)
                return;

            RegistryKey instances = productKey.OpenSubKey("Instances", true);
            // Closing the parent key right after opening Instances leaves the Instances handle
            // open, so it can still be read below.
            productKey.Close();
            if (instances == null)
                return;

            string[] installPaths = instances.GetValueNames();
            for (int i = 0; i < installPaths.Length; i++)
            {
                listBoxPaths.Items.Add(installPaths[i]);
            }
            instances.Close();
        }

        private void SetError(Control control, string errorText)
        {
            errorProvider.SetError(control, errorText);
        } // SetError

        /// <summary>
        /// Checks run in order name, e-mail present, e-mail format, order number, and only the
        /// first failure is marked; OnTextChanged clears the marks on the next edit.
        /// </summary>
        private bool ValidateInputs()
        {
            if (String.IsNullOrEmpty(txtName.Text))
            {
                SetError(txtName, UserMessages.ErrorNameRequired);
                return false;
            }

            if (String.IsNullOrEmpty(txtEmail.Text))
            {
                SetError(txtEmail, UserMessages.ErrorEmailRequired);
                return false;
            }

            if (!EmailSender.IsValidEmail(txtEmail.Text))
            {
                SetError(txtEmail, UserMessages.ErrorInvalidEmail);
                return false;
            }

            if (String.IsNullOrEmpty(txtOrderNo.Text))
            {
                SetError(txtOrderNo, UserMessages.ErrorOrderNoRequired);
                return false;
            }

            return true;
        } // ValidateInputs

        private void ShowRegKey(RegKeyResponse regKeyResponse)
        {
            if (regKeyResponse.IsSuccessful)
                txtRegKey.Text = regKeyResponse.RegKey;
            else
                MessageBox.Show(errorKeyMessage);
        }

        private void listBoxPaths_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Delete or Ctrl+Delete does not remove the item.
            if (e.KeyData == Keys.Delete)
            {
                RemoveSelectedPath();
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close of this form, including the Evaluate buttons, ends the application, not
            // just this window. Application.Exit closes this form again, with ApplicationExitCall:
            // calling it once more from there would recurse.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }
    }
}
