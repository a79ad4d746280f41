/*
 * A WinForms control for choosing a folder that holds terminal.exe. On load it reads the default
 * values of a registry key's subkeys and keeps paths that point at an existing terminal.exe on a
 * fixed drive. It sorts them and appends a "Custom" entry. Choosing Custom makes the combo box
 * editable and places a browse button beside it, and any other entry restores the fixed list.
 * Selection changes, and text changes while editing, revalidate the folder and raise
 * MtFolderValidChanged. The private accessors marshal onto the UI thread with Invoke when needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Linq;

namespace NorraLio.Lib.UserControls
{
    public partial class MtFoldersUc : UserControl
    {
        /// <summary>
        /// Selecting means a listed folder is chosen, and Editing means the Custom entry takes free
        /// text. Only Editing makes TextChanged trigger revalidation.
        /// </summary>
        private enum MtFolderComboboxMode
        {
            Selecting,
            Editing
        }

        /// <summary>
        /// These delegate types let each accessor below re-run itself on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void SetlbInvalidFolderInfoVisibleCallback(bool visible);

        private delegate void SetcbMtFoldersDropDownStyleCallback(ComboBoxStyle dropDownStyle);

        private delegate void SetcbMtFoldersDockCallback(DockStyle dockStyle);

        private delegate void SetcbMtFoldersWidthCallback(int width);

        private delegate void SetcbMtFoldersTextCallback(string text);

        private delegate MtPathInfo GetcbMtFoldersSelectedItemCallback();

        private delegate string GetcbMtFoldersTextCallback();

        private delegate void SetBtnOpenFolderBoundsCallback(int x, int y, int width, int height);

        public delegate void MtFolderValidChangedDelegate(bool isMtFolderValid);
        public event MtFolderValidChangedDelegate MtFolderValidChanged;

        /// <summary>
        /// Invokes the MtFolderValidChanged event
        /// </summary>
        /// <param name="isMtFolderValid"></param>
        public void InvokeMtFolderValidChanged(bool isMtFolderValid)
        {
            MtFolderValidChangedDelegate handler = MtFolderValidChanged;
            if (handler != null) { handler(isMtFolderValid); }
        }


        /// <summary>
        /// components is only created when the designer adds non-visual components, so it can be
        /// null here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a one-column table. The top row is a panel holding the combo box and the browse
        /// button, and the bottom row is the red warning label. The combo box starts docked to fill
        /// as a DropDownList. The handlers wired here drive the mode switch and validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbInvalidFolderInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbMtFolders = new System.Windows.Forms.ComboBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbInvalidFolderInfo
            // 
            this.lbInvalidFolderInfo.AutoSize = true;
            this.lbInvalidFolderInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbInvalidFolderInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbInvalidFolderInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInvalidFolderInfo.Location = new System.Drawing.Point(3, 27);
            this.lbInvalidFolderInfo.Name = "lbInvalidFolderInfo";
            this.lbInvalidFolderInfo.Size = new System.Drawing.Size(349, 18);
            this.lbInvalidFolderInfo.TabIndex = 17;
            this.lbInvalidFolderInfo.Text = "Invalid folder";
            this.lbInvalidFolderInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbInvalidFolderInfo, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(355, 45);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbMtFolders);
            this.panel1.Controls.Add(this.btnOpenFolder);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(349, 21);
            this.panel1.TabIndex = 19;
            // 
            // cbMtFolders
            // 
            this.cbMtFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMtFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMtFolders.FormattingEnabled = true;
            this.cbMtFolders.Location = new System.Drawing.Point(0, 0);
            this.cbMtFolders.Name = "cbMtFolders";
            this.cbMtFolders.Size = new System.Drawing.Size(349, 21);
            this.cbMtFolders.TabIndex = 22;
            this.cbMtFolders.SelectedIndexChanged += new System.EventHandler(this.CbMtFoldersSelectedIndexChanged);
            this.cbMtFolders.SelectedValueChanged += new System.EventHandler(this.CbMtFoldersSelectedValueChanged);
            this.cbMtFolders.TextChanged += new System.EventHandler(this.CbMtFoldersTextChanged);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOpenFolder.Location = new System.Drawing.Point(321, -2);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(24, 21);
            this.btnOpenFolder.TabIndex = 22;
            this.btnOpenFolder.Text = "···";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.BtnOpenFolderClick);
            // 
            // MtFoldersUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MtFoldersUc";
            this.Size = new System.Drawing.Size(355, 45);
            this.Load += new System.EventHandler(this.MtFoldersUc_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        /// <summary>
        /// Equality compares the path strings exactly and case-sensitively, and List.Contains uses
        /// it to drop duplicate folders. Ordering compares the display text, so a sort goes by
        /// folder name first and path second.
        /// </summary>
        private class MtPathInfo : IEquatable<MtPathInfo>, IComparable<MtPathInfo>
        {
            /// <summary>
            /// Returns an empty string when the directory does not exist at the moment of the call.
            /// The display text then begins with spaces.
            /// </summary>
            private string FolderName
            {
                get
                {
                    if (Directory.Exists(MtFolderPath))
                        return new DirectoryInfo(MtFolderPath).Name;

                    return String.Empty;
                }
            }

            public string MtFolderPath { get; set; }

            #region Implementation of IEquatable<MtPathInfo>

            public bool Equals(MtPathInfo other)
            {
                return MtFolderPath.Equals(other.MtFolderPath);
            }

            #endregion

            #region Implementation of IComparable<in MtPathInfo>

            /// <summary>
            /// Uses culture-sensitive string comparison of ToString output. For example, a folder
            /// displayed as "A (C:\x\A)" sorts before one displayed as "B (C:\x\B)".
            /// </summary>
            public int CompareTo(MtPathInfo other)
            {
                return ToString().CompareTo(other.ToString());
            }

            #endregion

            public override string ToString()
            {
                return string.Format("{0}       ({1})", FolderName, MtFolderPath);
            }
        }

        /// <summary>
        /// Leaves MtFolderPath null and displays as "Custom". Because the path is null,
        /// SelectedMtFolder falls back to the combo box text when this entry is selected.
        /// </summary>
        private class CustomMtInfo : MtPathInfo
        {
            public override string ToString()
            {
                return "Custom";
            }
        }

        public MtFoldersUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes everything up to and including the backslash position that Utils.CustomIndexOf
        /// returns for occurrence 3; if that is -1, nothing is removed. It appends the rest to the
        /// root of each fixed drive in turn and returns the first combination that is an existing
        /// file, or an empty string if none is.
        /// </summary>
        private string GetHumanPath(string ntFormatString)
        {
            DriveInfo[] drives = DriveInfo.GetDrives();

            foreach (DriveInfo driveInfo in drives)
            {
                if (driveInfo.DriveType == DriveType.Fixed)
                {
                    var pathAfterRoot = ntFormatString.Remove(0, Utils.CustomIndexOf(ntFormatString, @"\", 3) + 1);
                    var fullTerminalPath = Path.Combine(driveInfo.ToString(), pathAfterRoot);

                    if (File.Exists(fullTerminalPath))
                        return fullTerminalPath;
                }
            }
            return String.Empty;

        }

        /// <summary>
        /// For each subkey it reads the default value, pulls a path out of it with the regex, and
        /// keeps only paths containing terminal.exe that resolve to a real file. It stores each
        /// file's containing folder. A missing key gives an empty list.
        /// </summary>
        private List<MtPathInfo> GetFoldersFromRegistry()
        {
            List<MtPathInfo> resultPaths = new List<MtPathInfo>();

            using (var pathsWithClsid = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\LowRegistry\Audio\PolicyConfig\PropertyStore"))
            {
                if (pathsWithClsid != null)
                {
                    var subKeyNames = pathsWithClsid.GetSubKeyNames();

                    foreach (string subKeyName in subKeyNames)
                    {
                        var subKey = pathsWithClsid.OpenSubKey(subKeyName);
                        if (subKey == null)
                            continue;

                        // Reads the default (unnamed) value of each subkey, then closes it.
                        var val = subKey.GetValue(string.Empty);
                        subKey.Close();

                        if (val == null)
                            continue;

                        var str = val.ToString();

                        if (string.IsNullOrEmpty(str))
                            continue;

                        // Matches text that starts with a backslash right after a "|", contains no
                        // commas, and ends just before "%b". Neither delimiter is part of the
                        // match. With no match the value is empty and the terminal.exe check
                        // rejects it.
                        const string mtRegPatt = @"(?<=\|)(\\[^,]*)(?=%b)";

                        var ntPath = Regex.Match(str, mtRegPatt).Value;

                        // The search is ordinal, so it is case-sensitive: a path spelled
                        // "Terminal.exe" is skipped.
                        if (ntPath.IndexOf(@"terminal.exe", StringComparison.Ordinal) == -1)
                            continue;

                        var humanPath = GetHumanPath(ntPath);

                        if (string.IsNullOrEmpty(humanPath))
                            continue;

                        var pathInfo = new MtPathInfo
                        {
                            MtFolderPath = Path.GetDirectoryName(humanPath)
                        };

                        // Two registry entries that point at the same folder produce one list
                        // item.
                        if (!resultPaths.Contains(pathInfo))
                            resultPaths.Add(pathInfo);

                    }
                }
            }
            return resultPaths;

        }

        /// <summary>
        /// An enum value not listed in the switch throws ArgumentOutOfRangeException.
        /// </summary>
        private List<MtPathInfo> MtFolderFind(MtFoldersGetterType mtFoldersGetterType)
        {
            switch (mtFoldersGetterType)
            {
                case MtFoldersGetterType.Registry:
                    return GetFoldersFromRegistry();
                case MtFoldersGetterType.FoldersFinder:
                    return GetFoldersFromFoldersSearcher();
                default:
                    throw new ArgumentOutOfRangeException("mtFoldersGetterType");
            }
        }

        /// <summary>
        /// Null or empty input is ignored. An exact path match selects that item. Otherwise it
        /// selects the last item, which is the Custom entry added at load, so the control switches
        /// to editing mode. The text is set after that because selecting an item replaces the text
        /// with the item's display string.
        /// </summary>
        public void SetMtFolder(string newMtFolder)
        {
            if (!string.IsNullOrEmpty(newMtFolder))
            {
                foreach (MtPathInfo mtPathInfo in cbMtFolders.Items)
                {
                    if (mtPathInfo.MtFolderPath == newMtFolder)
                    {
                        cbMtFolders.SelectedItem = mtPathInfo;
                        return;
                    }
                }
                cbMtFolders.SelectedIndex = cbMtFolders.Items.Count - 1;
                cbMtFolders.Text = newMtFolder;
            }
        }

        /// <summary>
        /// For a listed folder it returns the path only if terminal.exe exists there, and null
        /// otherwise. For Custom (null path) or no selection it returns the raw combo text without
        /// checking it.
        /// </summary>
        public string SelectedMtFolder
        {
            get
            {
                var selectedValue = GetcbMtFoldersSelectedItem();

                if (selectedValue != null)
                {

                    var mtFolderPath = selectedValue.MtFolderPath;

                    if (!string.IsNullOrEmpty(mtFolderPath))
                    {
                        if (File.Exists(Path.Combine(mtFolderPath, @"terminal.exe")))
                            return mtFolderPath;
                        return null;
                    }
                    return GetcbMtFoldersText();
                }
                return GetcbMtFoldersText();
            }
        }

        private Label lbInvalidFolderInfo;

        public string LabelText
        {
            get { return lbInvalidFolderInfo.Text; }
            set { lbInvalidFolderInfo.Text = value; }
        }

        private enum MtFoldersGetterType
        {
            Registry,
            FoldersFinder
        }

        /// <summary>
        /// Sorting happens before Custom is appended, so Custom is always the last item, which
        /// SetMtFolder depends on.
        /// </summary>
        private void MtFoldersUc_Load(object sender, EventArgs e)
        {
            CustomMtInfo customMtInfo = new CustomMtInfo();
            var paths = MtFolderFind(MtFoldersGetterType.Registry);
            paths.Sort();
            paths.Add(customMtInfo);

            cbMtFolders.Items.AddRange(paths.ToArray());
        }

        /// <summary>
        /// Off the UI thread it re-invokes itself through Invoke. A null result there falls through
        /// to the final return null, and any exception from Invoke is rethrown wrapped with the
        /// original as its inner exception.
        /// </summary>
        private string GetcbMtFoldersText()
        {
            if (cbMtFolders.InvokeRequired)
            {
                GetcbMtFoldersTextCallback getcbMtFoldersTextCallback = GetcbMtFoldersText;
                try
                {
                    var result = Invoke(getcbMtFoldersTextCallback);

                    if (result != null)
                        return result.ToString();
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                return ( cbMtFolders.Text );
            }
            return null;
        }

        /// <summary>
        /// Follows the same marshalling pattern as GetcbMtFoldersText. The cast means a selected
        /// item must be an MtPathInfo, which it is for every item added at load.
        /// </summary>
        private MtPathInfo GetcbMtFoldersSelectedItem()
        {
            if (cbMtFolders.InvokeRequired)
            {
                GetcbMtFoldersSelectedItemCallback getcbMtFoldersSelectedItemCallback = GetcbMtFoldersSelectedItem;
                try
                {
                    var result = Invoke(getcbMtFoldersSelectedItemCallback);

                    if (result != null)
                        return (MtPathInfo)result;
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                return ( (MtPathInfo)cbMtFolders.SelectedItem );
            }
            return null;
        }

        /// <summary>
        /// This setter and the ones below use one pattern: call Invoke with the argument boxed in
        /// an array when off the UI thread, and otherwise set the property directly.
        /// </summary>
        private void SetcbMtFoldersDropDownStyle(ComboBoxStyle dropDownStyle)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetcbMtFoldersDropDownStyleCallback setcbMtFoldersDropDownStyleCallback = SetcbMtFoldersDropDownStyle;
                try
                {
                    Invoke(setcbMtFoldersDropDownStyleCallback, new object[] { dropDownStyle });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                cbMtFolders.DropDownStyle = dropDownStyle;
            }
        }

        private void SetcbMtFoldersDock(DockStyle dockStyle)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetcbMtFoldersDockCallback setcbMtFoldersDockCallback = SetcbMtFoldersDock;
                try
                {
                    Invoke(setcbMtFoldersDockCallback, new object[] { dockStyle });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                cbMtFolders.Dock = dockStyle;
            }
        }

        private void SetcbMtFoldersWidth(int width)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetcbMtFoldersWidthCallback setcbMtFoldersWidthCallback = SetcbMtFoldersWidth;
                try
                {
                    Invoke(setcbMtFoldersWidthCallback, new object[] { width });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                cbMtFolders.Width = width;
            }
        }

        private void SetcbMtFoldersText(string text)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetcbMtFoldersTextCallback setcbMtFoldersTextCallback = SetcbMtFoldersText;
                try
                {
                    Invoke(setcbMtFoldersTextCallback, new object[] { text });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                cbMtFolders.Text = text;
            }
        }

        /// <summary>
        /// Checks InvokeRequired on the combo box even though it sets the label. Both belong to
        /// this control's thread.
        /// </summary>
        private void SetlbInvalidFolderInfoVisible(bool visible)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetlbInvalidFolderInfoVisibleCallback setlbInvalidFolderInfoVisibleCallback = SetlbInvalidFolderInfoVisible;
                try
                {
                    Invoke(setlbInvalidFolderInfoVisibleCallback, new object[] { visible });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                lbInvalidFolderInfo.Visible = visible;
            }
        }

        private Button btnOpenFolder;
        private Panel panel1;
        private ComboBox cbMtFolders;
        private TableLayoutPanel tableLayoutPanel1;


        private void SetBtnOpenFolderBounds(int x, int y, int width, int height)
        {
            if (cbMtFolders.InvokeRequired)
            {
                SetBtnOpenFolderBoundsCallback setBtnOpenFolderBoundsCallback = SetBtnOpenFolderBounds;
                try
                {
                    Invoke(setBtnOpenFolderBoundsCallback, new object[] { x, y, width, height });
                }
                catch (Exception e)
                {
                    throw new Exception("Cant set progressBar value", e);
                }
            }
            else
            {
                btnOpenFolder.SetBounds(x, y, width, height);
            }
        }


        /// <summary>
        /// Custom makes the combo box editable and undocked, and the warning label shows. The combo
        /// box width leaves the button's width plus 5 pixels, and the button sits flush right: with
        /// a 349-pixel panel and a 24-pixel button, the combo box is 320 wide and the button sits
        /// at x 325. Any other item, or no selection, restores the docked list and hides the label.
        /// </summary>
        private void CbMtFoldersSelectedIndexChanged(object sender, EventArgs e)
        {

            object selectedItem = cbMtFolders.SelectedItem;

            if (selectedItem != null)
            {
                if (selectedItem is CustomMtInfo)
                {
                    SetcbMtFoldersDropDownStyle(ComboBoxStyle.DropDown);
                    SetcbMtFoldersDock(DockStyle.None);
                    SetcbMtFoldersWidth(panel1.Width - btnOpenFolder.Width - 5);
                    SetBtnOpenFolderBounds(panel1.Width - btnOpenFolder.Width, 0, btnOpenFolder.Width, btnOpenFolder.Height);
                    SetlbInvalidFolderInfoVisible(true);
                    _currentMode = MtFolderComboboxMode.Editing;
                    return;
                }
            }

            SetcbMtFoldersDropDownStyle(ComboBoxStyle.DropDownList);
            SetcbMtFoldersDock(DockStyle.Fill);

            _currentMode = MtFolderComboboxMode.Selecting;
            SetlbInvalidFolderInfoVisible(false);

        }

        /// <summary>
        /// Every read revalidates and shows or hides the warning label.
        /// </summary>
        public bool IsMtFolderValid
        {
            get
            {
                return ValidateMtFolder();
            }
        }


        /// <summary>
        /// Also shows or hides the warning label, so reading IsMtFolderValid changes the UI. No
        /// folder, or text that is no path, is invalid.
        /// </summary>
        private bool ValidateMtFolder()
        {
            var selectedMtFolder = SelectedMtFolder;
            // Invalid path characters are checked first, so Path.Combine is not reached with text
            // it would reject. For example, typed text C:\MT passes only if C:\MT\terminal.exe
            // exists.
            if (selectedMtFolder != null && selectedMtFolder.IndexOfAny(Path.GetInvalidPathChars()) == -1
                && File.Exists(Path.Combine(selectedMtFolder, @"terminal.exe")))
            {
                SetlbInvalidFolderInfoVisible(false);
                return true;
            }
            SetlbInvalidFolderInfoVisible(true);
            return false;
        }

        /// <summary>
        /// Raised on every selection change, including the one SetMtFolder causes.
        /// </summary>
        private void CbMtFoldersSelectedValueChanged(object sender, EventArgs e)
        {
            InvokeMtFolderValidChanged(IsMtFolderValid);
        }

        private MtFolderComboboxMode _currentMode;

        /// <summary>
        /// In Selecting mode, text changes come from selection changes, which SelectedValueChanged
        /// already reports.
        /// </summary>
        private void CbMtFoldersTextChanged(object sender, EventArgs e)
        {
            if (_currentMode == MtFolderComboboxMode.Editing)
            {
                InvokeMtFolderValidChanged(IsMtFolderValid);
            }
        }



        /// <summary>
        /// Only OK writes the chosen path into the combo text. In Editing mode that text change
        /// triggers revalidation through TextChanged, while Cancel leaves everything unchanged.
        /// </summary>
        private void BtnOpenFolderClick(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                var result = folderBrowserDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    SetcbMtFoldersText(folderBrowserDialog.SelectedPath);
                }
            }
        }
    }
}
