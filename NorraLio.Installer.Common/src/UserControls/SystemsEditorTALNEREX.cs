/*
 * Lets the user pick one of three preset risk profiles with radio buttons and edit the resulting
 * list of trading systems in a grid, then stores that list in an InstallInfo. Both Load and each
 * radio button's CheckedChanged call InitSystems, which builds a new list for the checked profile
 * and binds the grid to it. The grid edits that same list object, and SubmitChanges later stores
 * it. The signalsSystems field is the state these steps share.
 */
using System.Windows.Forms;
using NorraLio.Controls;
using NorraLio.Lib;
using NorraLio.Lib.Experts.FieldTypes;
using NorraLio.Lib.Forms;

namespace NorraLio.Installer.Common.UserControls
{
	public class SystemsEditorTALNEREX : UserControl, IExpertExtender
	{
		public const string KeySignalsSystems = "SignalsSystems";
		public const string KeyUseRiskPercentages = "UseRiskPercentages";
		/// <summary>
		/// This field is replaced with a new object on every profile switch, not cleared. A list
		/// that SubmitChanges stored earlier therefore keeps its own edits.
		/// </summary>
		SystemSpecificRiskPercentages signalsSystems;
		private DataGridView dataGridViewSystems;
		private BindingSource tradingSystemInfoBindingSource;
		private TableLayoutPanel tlpNote;
		private Label lblNote;
		private DataGridViewTextBoxColumn systemNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn riskPercentageDataGridViewTextBoxColumn;
		private DataGridViewCheckBoxColumn isActiveDataGridViewCheckBoxColumn;
		private GroupBox gbProfiles;
		private TableLayoutPanel tableLayoutPanel1;
		private RadioButton rbTempere;
		private RadioButton rbActif;
		private RadioButton rbDynamique;
		private System.ComponentModel.IContainer components = null;

		public SystemsEditorTALNEREX()
		{
			InitializeComponent();
			// The list starts as the Tempere profile, matching the designer default (rbTempere
			// checked), so SubmitChanges has a list even if Load never runs.
			signalsSystems = GetProfileTempere();
		}

		/// <summary>
		/// Replaces the whole list with a fresh preset for the checked profile, so anything held in
		/// the previous list is dropped on every profile switch.
		/// </summary>
		private void InitSystems()
		{
			if (rbTempere.Checked)
			{
                signalsSystems = GetProfileTempere();
            }
			else if (rbActif.Checked)
			{
				signalsSystems = GetProfileActif();
            }
			else if (rbDynamique.Checked)
			{
				signalsSystems = GetProfileDynamique();
            }
			else
			{
				// With no profile checked, the previous list is kept and only the message is
				// shown.
				MagicMB mMessage = new MagicMB("Please select the profile", "", Lib.Forms.MessageType.Error, -1, false);
				mMessage.ShowDialog();
			}
			// The grid shows and edits the current list, so edits reach SubmitChanges.
			tradingSystemInfoBindingSource.DataSource = signalsSystems;
		}
		
		/// <summary>
		/// The presets differ in how many systems they hold: Tempere has 2, Actif 3 and Dynamique
		/// 5. The risk for a system also rises across them, for example Swing Weekly is 1.5, then
		/// 2, then 3. Every entry starts active.
		/// </summary>
		private SystemSpecificRiskPercentages GetProfileDynamique()
		{
			SystemSpecificRiskPercentages ret = new SystemSpecificRiskPercentages();

			ret.Add(new TradingSystemInfo("Bora Tempere", 1, true));
			ret.Add(new TradingSystemInfo("Bora EURUSD", 2, true));
			ret.Add(new TradingSystemInfo("Bora GBPUSD", 1.5, true));
			ret.Add(new TradingSystemInfo("Swing Weekly", 3, true));
			ret.Add(new TradingSystemInfo("Swing AUDUSD", 3, true));
			
			return ret;
		}

		private SystemSpecificRiskPercentages GetProfileActif()
		{
			SystemSpecificRiskPercentages ret = new SystemSpecificRiskPercentages();

            ret.Add(new TradingSystemInfo("Bora Tempere", 1.5, true));
            ret.Add(new TradingSystemInfo("Bora EURUSD", 1.5, true));
            ret.Add(new TradingSystemInfo("Swing Weekly", 2, true));

			return ret;
		}
		
		/// <summary>
		/// Each call builds a new list, so edits made under one profile never carry over into
		/// another.
		/// </summary>
		private SystemSpecificRiskPercentages GetProfileTempere()
        {
            SystemSpecificRiskPercentages ret = new SystemSpecificRiskPercentages();

            ret.Add(new TradingSystemInfo("Bora Tempere", 2, true));
            ret.Add(new TradingSystemInfo("Swing Weekly", 1.5, true));
            
			return ret;
		}
        
		/// <summary>
		/// Cancelling the edit puts the cell back to its last committed value instead of letting
		/// the grid raise its default error dialog, e.g. for non-numeric text in the risk column.
		/// </summary>
		private void OnDataGridViewSystemsDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			dataGridViewSystems.CancelEdit();
		}
		
		/// <summary>
		/// This is an explicit interface implementation, so Title is reachable only through an
		/// IExpertExtender reference.
		/// </summary>
		string IExpertExtender.Title
		{
			get { return Properties.Resources.SystemsTabName; }
		}
		
		/// <summary>
		/// CheckedChanged fires for the button being unchecked and for the one being checked, so
		/// this runs twice per switch. Both calls see the same checked button and build the same
		/// list.
		/// </summary>
		private void ProfileChanged(object sender, System.EventArgs e)
		{
			InitSystems();
        }
		
		private void SystemsEditorTALNEREX_Load(object sender, System.EventArgs e)
		{
			InitSystems();
		}
		
		/// <summary>
		/// The control that is shown is the same instance whose SubmitChanges runs, so grid edits
		/// and the stored list share signalsSystems.
		/// </summary>
		public System.Windows.Forms.Control GetEditor()
		{
			return this;
		}

		/// <summary>
		/// A null installInfo stores nothing. Otherwise the current list replaces any earlier value
		/// under KeySignalsSystems.
		/// </summary>
		public void SubmitChanges(InstallInfo installInfo)
		{
			if (installInfo == null)
				return;

			installInfo.CustomProperties[KeySignalsSystems] = signalsSystems;
		}

		/// <summary>
		/// The components container owns the BindingSource, so disposing it releases the binding
		/// too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Columns are fixed and bound by DataPropertyName to SystemName, RiskPercentage and
		/// IsActive. Typing the BindingSource to TradingSystemInfo gives the grid a schema before
		/// any list arrives. rbTempere is checked before its CheckedChanged handler is attached, so
		/// InitializeComponent never triggers InitSystems.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemsEditorTALNEREX));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridViewSystems = new System.Windows.Forms.DataGridView();
			this.tlpNote = new System.Windows.Forms.TableLayoutPanel();
			this.lblNote = new System.Windows.Forms.Label();
			this.gbProfiles = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.rbTempere = new System.Windows.Forms.RadioButton();
			this.rbActif = new System.Windows.Forms.RadioButton();
			this.rbDynamique = new System.Windows.Forms.RadioButton();
			this.systemNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.riskPercentageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.isActiveDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.tradingSystemInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSystems)).BeginInit();
			this.tlpNote.SuspendLayout();
			this.gbProfiles.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tradingSystemInfoBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewSystems
			// 
			this.dataGridViewSystems.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
			this.dataGridViewSystems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewSystems.AutoGenerateColumns = false;
			this.dataGridViewSystems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridViewSystems.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewSystems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.dataGridViewSystems, "dataGridViewSystems");
			this.dataGridViewSystems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.systemNameDataGridViewTextBoxColumn,
				this.riskPercentageDataGridViewTextBoxColumn,
				this.isActiveDataGridViewCheckBoxColumn});
			this.dataGridViewSystems.DataSource = this.tradingSystemInfoBindingSource;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewSystems.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewSystems.Name = "dataGridViewSystems";
			this.dataGridViewSystems.RowHeadersVisible = false;
			this.dataGridViewSystems.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnDataGridViewSystemsDataError);
			// 
			// tlpNote
			// 
			resources.ApplyResources(this.tlpNote, "tlpNote");
			this.tlpNote.Controls.Add(this.lblNote, 0, 0);
			this.tlpNote.Name = "tlpNote";
			// 
			// lblNote
			// 
			resources.ApplyResources(this.lblNote, "lblNote");
			this.lblNote.Name = "lblNote";
			// 
			// gbProfiles
			// 
			resources.ApplyResources(this.gbProfiles, "gbProfiles");
			this.gbProfiles.Controls.Add(this.tableLayoutPanel1);
			this.gbProfiles.Name = "gbProfiles";
			this.gbProfiles.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.rbTempere, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.rbActif, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.rbDynamique, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// rbTempere
			// 
			resources.ApplyResources(this.rbTempere, "rbTempere");
			this.rbTempere.Checked = true;
			this.rbTempere.Name = "rbTempere";
			this.rbTempere.TabStop = true;
			this.rbTempere.UseVisualStyleBackColor = true;
			this.rbTempere.CheckedChanged += new System.EventHandler(this.ProfileChanged);
			// 
			// rbActif
			// 
			resources.ApplyResources(this.rbActif, "rbActif");
			this.rbActif.Name = "rbActif";
			this.rbActif.UseVisualStyleBackColor = true;
			this.rbActif.CheckedChanged += new System.EventHandler(this.ProfileChanged);
			// 
			// rbDynamique
			// 
			resources.ApplyResources(this.rbDynamique, "rbDynamique");
			this.rbDynamique.Name = "rbDynamique";
			this.rbDynamique.UseVisualStyleBackColor = true;
			this.rbDynamique.CheckedChanged += new System.EventHandler(this.ProfileChanged);
			// 
			// systemNameDataGridViewTextBoxColumn
			// 
			this.systemNameDataGridViewTextBoxColumn.DataPropertyName = "SystemName";
			this.systemNameDataGridViewTextBoxColumn.FillWeight = 37F;
			resources.ApplyResources(this.systemNameDataGridViewTextBoxColumn, "systemNameDataGridViewTextBoxColumn");
			this.systemNameDataGridViewTextBoxColumn.Name = "systemNameDataGridViewTextBoxColumn";
			// 
			// riskPercentageDataGridViewTextBoxColumn
			// 
			this.riskPercentageDataGridViewTextBoxColumn.DataPropertyName = "RiskPercentage";
			this.riskPercentageDataGridViewTextBoxColumn.FillWeight = 52F;
			resources.ApplyResources(this.riskPercentageDataGridViewTextBoxColumn, "riskPercentageDataGridViewTextBoxColumn");
			this.riskPercentageDataGridViewTextBoxColumn.Name = "riskPercentageDataGridViewTextBoxColumn";
			// 
			// isActiveDataGridViewCheckBoxColumn
			// 
			this.isActiveDataGridViewCheckBoxColumn.DataPropertyName = "IsActive";
			this.isActiveDataGridViewCheckBoxColumn.FillWeight = 15F;
			resources.ApplyResources(this.isActiveDataGridViewCheckBoxColumn, "isActiveDataGridViewCheckBoxColumn");
			this.isActiveDataGridViewCheckBoxColumn.Name = "isActiveDataGridViewCheckBoxColumn";
			// 
			// tradingSystemInfoBindingSource
			// 
			this.tradingSystemInfoBindingSource.DataSource = typeof(NorraLio.Lib.Experts.FieldTypes.TradingSystemInfo);
			// 
			// SystemsEditorTALNEREX
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbProfiles);
			this.Controls.Add(this.tlpNote);
			this.Controls.Add(this.dataGridViewSystems);
			this.Name = "SystemsEditorTALNEREX";
			this.Load += new System.EventHandler(this.SystemsEditorTALNEREX_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSystems)).EndInit();
			this.tlpNote.ResumeLayout(false);
			this.tlpNote.PerformLayout();
			this.gbProfiles.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tradingSystemInfoBindingSource)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
