/*
 * Builds a modal dialog that edits the database settings held in a ParameterModel, using a
 * DataManager to open the chosen source and to list its tables and columns. On load the stored
 * settings are opened and copied into the controls. After that, each handler writes its control's
 * value straight back to the model, so changes take effect before OK is pressed. Changing the
 * source type, file, DSN or user override reopens the source through the DataManager and then
 * calls SetGUI to redo enabled and visible states. Picking a table loads the column lists that
 * fill the output combos. OK closes the DataManager before the form closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Fields of the ParameterModel are changed in place, so the caller sees every edit even when
	/// no OK result is checked.
	/// </summary>
	internal class DataForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both references are assigned after InitializeComponent, so no handler may run before the
		/// constructor finishes assigning them.
		/// </summary>
		internal ParameterModel myPM;
		internal DataManager myDM;

		private System.ComponentModel.IContainer components;
		private Button buttonOK;
		private GroupBox groupBoxDataSource;
		private ComboBox comboBoxType;
		private Label lblType;
		private TextBox textBoxDataSource;
		private Label lblSource;
		private Button buttonDSFile;
		private GroupBox groupBoxTable;
		private CheckBox checkBoxHeader;
		private Label lblTable;
		private ComboBox comboBoxTable;
		private Label lblFileStatus;
		private GroupBox groupBoxInputColumns;
		private GroupBox groupBoxOutputColumns;
		private ComboBox comboBoxDistance;
		private ComboBox comboBoxCost;
		private ComboBox comboBoxTime;
		private ComboBox comboBoxError;
		private Label lblError;
		private Label lblCost;
		private Label lblTime;
		private Label lblDistance;
		private Button buttonHelp;
		private GroupBox groupBoxRowSelect;
		private ComboBox cbCalcSelector;
		private Label label1;
		private Label lblRowSelect;
		private ComboBox cbCalcField;
		private CheckBox checkBoxSetUserPassword;
		private Button buttonSetUser;
		private Button buttonDisplayError;
		private ToolTip toolTip1;
		private ComboBox comboLocationType;
		private Label lblLocationType;
		private Button buttonNewMapFile;
		private TextBox textBoxMapPointFile;
		private Label lblMapFile;
		private Button buttonInputColumns;
		/// <summary>
		/// Recomputed on every SetGUI call from the DataManager's table count; it is not kept in
		/// step anywhere else.
		/// </summary>
		private bool _bGotTableList;

		internal DataForm(ParameterModel pm, DataManager dm)
		{
			InitializeComponent();
			myPM = pm;
			myDM = dm;
		}

		/// <summary>
		/// An empty ODBC user name is shown as "(not set)".
		/// </summary>
		private void SetUserCheckBoxText()
		{
			string sU = myPM.ODBC_User;
			if (sU.Length == 0)
			{
				sU = "(not set)" ;
			}
			checkBoxSetUserPassword.Text = "Set user to : " + sU;

		}
		/// <summary>
		/// Recomputes control states from the current model and DataManager state, and is called
		/// after each change. The table combo is rebuilt only when the DataManager reports
		/// TableListChanged. If the stored table is not in the list, the first table is chosen and
		/// written back. For example, with tables A and B and a stored table C, iIndex stays -1,
		/// becomes 0, and myPM.Table is set to A.
		/// </summary>
		private void SetGUI()
		{
			buttonSetUser.Enabled = myPM.ODBC_SetUser;
			buttonSetUser.Visible = myDM.IsODBC(myPM.DataSource);
			checkBoxSetUserPassword.Visible = myDM.IsODBC(myPM.DataSource);
			if (myDM.IsODBC(myPM.DataSource))
			{
				SetUserCheckBoxText ();
			}
			buttonDisplayError.Visible = myDM.HaveODBCError;

			checkBoxHeader.Visible = DataManager.OptionalHeader(myPM.DataSource);
			buttonDSFile.Visible = (comboBoxType.SelectedIndex >= 0);
			_bGotTableList = myDM.NumberOfTables > 0;
			comboBoxTable.Enabled = _bGotTableList;
			lblTable.Enabled = _bGotTableList;
			checkBoxHeader.Enabled = _bGotTableList;
			buttonDSFile.Enabled = true;
			if (myDM.TableListChanged)
			{
				comboBoxTable.Items.Clear();
				if (_bGotTableList)
				{
					int iIndex = -1;
					for (int i = 0; i < myDM.NumberOfTables; i++)
					{
						comboBoxTable.Items.Add(myDM.GetTable(i));
						if (myDM.GetTable(i) == myPM.Table)
						{
							iIndex = i;
						}
					}
					if (iIndex == -1)
					{
						iIndex = 0;
						myPM.Table = myDM.GetTable(iIndex);
					}
					// The combo was just cleared, so its index was -1 and this assignment raises
					// comboBoxTable_SelectedIndexChanged, which loads the column lists.
					comboBoxTable.SelectedIndex = iIndex;
				}
			}
			// The value field is usable only when the selector is not "all rows" (index 0). With
			// no error output, the selector is forced back to "all rows".
			if (myPM.ErrorRequested)
			{
				cbCalcSelector.Enabled = true;
				cbCalcField.Enabled = (cbCalcSelector.SelectedIndex != 0);
			}
			else
			{
				cbCalcSelector.SelectedIndex = 0;
				cbCalcField.Enabled = false;
				cbCalcSelector.Enabled = false;
			}
			// Coordinates mode needs numeric location columns; the other modes accept any location
			// column. With no candidate columns, the map file controls and the column button are
			// disabled.
			bool anyLocationColumns = ((myPM.LocationType == LocationTypeEnum.Coordinates) ?
				myDM.AvailableNumLocationColumns.Count > 0 : 
				myDM.AvailableLocationColumns.Count > 0);
			textBoxMapPointFile.Enabled = anyLocationColumns;
			buttonNewMapFile.Enabled = anyLocationColumns;
			buttonInputColumns.Enabled = anyLocationColumns;

			// The map file controls only appear in Pushpins mode.
			bool showMapControls = (myPM.LocationType == LocationTypeEnum.Pushpins);
			lblMapFile.Visible = showMapControls;
			textBoxMapPointFile.Visible = showMapControls;
			buttonNewMapFile.Visible = showMapControls;
		}
		
		/// <summary>
		/// The new name is stored in the model before opening, so it is kept even when the open
		/// fails.
		/// </summary>
		private void ChangeDatabaseName(string newName)
		{
			this.Cursor = Cursors.WaitCursor;
			myPM.DataSourceFile = newName;
			if (myDM.Open(myPM.DataSource, newName, true))
			{
				lblFileStatus.Text = "Data source has been opened successfully.";
			}
			else
			{
				lblFileStatus.Text = "Cannot open data source.";
			}
			SetGUI();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// cbCalcField is not a drop-down list, so typed text raises no SelectedIndexChanged; its
		/// text is copied here before the DataManager is closed.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			myPM.RowSelectionValue = cbCalcField.Text;
			myDM.Close();
			this.Cursor = Cursors.Default;
			this.Close();
		}

		private void DataForm_OnLoad(object sender, System.EventArgs e)
		{
			// Show the current settings defined by the parameter model
			textBoxDataSource.Text = myPM.DataSourceFile;
			// Opening happens before SetGUI so that the table count and column lists it reads are
			// current.
			this.Cursor = Cursors.WaitCursor;
			if (myDM.Open(myPM.DataSource, myPM.DataSourceFile,true))
			{
				lblFileStatus.Text = "Data source has been opened successfully.";
			}
			else
			{
				lblFileStatus.Text = "Cannot open data source.";
			}
			comboBoxType.Items.Clear();

			for (int i = 0; i < myDM.NumberOfAvailableTypes; i++)
			{
				comboBoxType.Items.Add(myDM.GetAvailableName(i));
			}
			// The items were just cleared, so this raises comboBoxType_SelectedIndexChanged, which
			// opens the source again with the type's stored file name.
			comboBoxType.SelectedIndex = myDM.FindIndexForType(myPM.DataSource);
			checkBoxHeader.Checked = myPM.HeaderPresent;
			checkBoxSetUserPassword.Checked = myPM.ODBC_SetUser;
			// This raises cbCalcSelector_SelectedIndexChanged when the index changes, which writes
			// the mode back and repopulates the value list. The explicit repopulate below covers
			// the case where the index does not change.
			cbCalcSelector.SelectedIndex = (int)myPM.RowSelectionMode;
			RepopulateCBCalcField();
			comboLocationType.SelectedIndex = (int)myPM.LocationType;
			textBoxMapPointFile.Text = myPM.MapPointFile;
			SetGUI();
			this.Cursor = Cursors.Default;
		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// The combo position doubles as the index into the DataManager's available types, so
			// the combo order must match GetAvailableName's order.
			myPM.DataSource = myDM.GetAvailableType(comboBoxType.SelectedIndex);
			textBoxDataSource.Text = myPM.DataSourceFile;
			if (myDM.Open(myPM.DataSource, textBoxDataSource.Text, true))
			{
				lblFileStatus.Text = "Data source has been opened successfully.";
			}
			else
			{
				lblFileStatus.Text = "Cannot open data source.";
			}
			SetGUI();
			this.Cursor = Cursors.Default;
		}

		private void checkBoxHeader_CheckedChanged(object sender, System.EventArgs e)
		{
			myPM.HeaderPresent = checkBoxHeader.Checked;
		}

		/// <summary>
		/// ODBC types open a DSN picker seeded with the current text; the user and system variants
		/// differ only in the last argument. Other types use a file dialog. For those, text ending
		/// in a backslash, such as "C:\Data\", is treated as a folder and becomes InitialDirectory;
		/// any other text, such as "C:\Data\a.xls", becomes the preset file name. Empty text falls
		/// back to myPM.DefaultDirectory.
		/// </summary>
		private void buttonDSFile_Click(object sender, System.EventArgs e)
		{
			if (myPM.DataSource == DataSourceEnum.ODBC)
			{
				DSNSelectionForm dsf = new DSNSelectionForm(this.myDM, textBoxDataSource.Text.Trim(),true);
				if (dsf.ShowDialog() == DialogResult.OK)
				{
					textBoxDataSource.Text = dsf.UserDSN;
					ChangeDatabaseName(dsf.UserDSN);
				}
				dsf.Dispose();
			}
			else if (myPM.DataSource == DataSourceEnum.ODBCSystem)
			{
				DSNSelectionForm dsf = new DSNSelectionForm(this.myDM, textBoxDataSource.Text.Trim(),false);
				if (dsf.ShowDialog() == DialogResult.OK)
				{
					textBoxDataSource.Text = dsf.UserDSN;
					ChangeDatabaseName(dsf.UserDSN);
				}
				dsf.Dispose();
			}
			else
			{
				using (System.Windows.Forms.OpenFileDialog fileDlg = new OpenFileDialog())
				{
					// The filter and title are looked up by the same combo index used to choose
					// the source type.
					fileDlg.Filter = this.myDM.GetAvailableFilter(comboBoxType.SelectedIndex);

					fileDlg.ShowReadOnly = false;
					fileDlg.Multiselect = false;
					fileDlg.CheckFileExists = true;				
					fileDlg.Title = this.myDM.GetAvailableDlgTitle(comboBoxType.SelectedIndex);
					fileDlg.FilterIndex = 1;
					string workstr = textBoxDataSource.Text.Trim();
					if (workstr.Length > 0)
					{
						if (workstr[workstr.Length-1] != '\\')
						{
							fileDlg.FileName = workstr;
						}
						else
						{
							fileDlg.InitialDirectory = workstr;
						}
					}
					else
					{
						fileDlg.InitialDirectory = myPM.DefaultDirectory;
					}

					if (fileDlg.ShowDialog() == DialogResult.OK) 
					{
						textBoxDataSource.Text = fileDlg.FileName;
						ChangeDatabaseName(fileDlg.FileName);
					}
				}
			}
		}

		private void comboBoxTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			myPM.Table = myDM.GetTable(comboBoxTable.SelectedIndex);
			myDM.GetColumnLists(myPM.Table);
			comboBoxDistance.Items.Clear();
			comboBoxTime.Items.Clear();
			comboBoxCost.Items.Clear();
			comboBoxError.Items.Clear();
			System.Collections.ArrayList s = myDM.AvailableResultColumns;
			bool foundDistance = false;
			bool foundTime = false;
			bool foundCost = false;
			bool foundError = false;
			int index = 0;
			
			comboBoxDistance.Items.Add("<none>");
			comboBoxTime.Items.Add("<none>");
			comboBoxCost.Items.Add("<none>");

			foreach (string s1 in s)
			{
				index ++;
				comboBoxDistance.Items.Add(s1);
				comboBoxTime.Items.Add(s1);
				comboBoxCost.Items.Add(s1);
				if (myPM.DistanceRequested)
				{
					if (s1 == myPM.ColumnDistance)
					{
						comboBoxDistance.SelectedIndex = index;
						foundDistance = true;
					}
				}
				if (myPM.TimeRequested)
				{
					if (s1 == myPM.ColumnTime)
					{
						comboBoxTime.SelectedIndex = index;
						foundTime = true;
					}
				}
				if (myPM.CostRequested)
				{
					if (s1 == myPM.ColumnCost)
					{
						comboBoxCost.SelectedIndex = index;
						foundCost = true;
					}
				}
			}
			if (!foundDistance) 
			{
				comboBoxDistance.SelectedIndex = 0;
			}
			if (!foundTime) 
			{
				comboBoxTime.SelectedIndex = 0;
			}
			if (!foundCost) 
			{
				comboBoxCost.SelectedIndex = 0;
			}

			// Error columns come from a separate list, so their indexes are independent of the
			// result columns.
			System.Collections.ArrayList se = myDM.AvailableErrorColumns;
			index = 0;
			comboBoxError.Items.Add("<none>");
			foreach (string s1 in se)
			{
				index ++;
				comboBoxError.Items.Add(s1);
				if (myPM.ErrorRequested)
				{
					if (s1 == myPM.ColumnError)
					{
						comboBoxError.SelectedIndex = index;
						foundError = true;
					}
				}
			}
			if (!foundError) 
			{
				comboBoxError.SelectedIndex = 0;
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Index 0 maps to an empty column name. Any other index minus one reads
		/// AvailableResultColumns, which relies on the combo having been filled from that list in
		/// the same order.
		/// </summary>
		private void comboBoxDistance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxDistance.SelectedIndex == 0)
			{
				myPM.ColumnDistance = "";
			}
			else
			{
				myPM.ColumnDistance = (string)myDM.AvailableResultColumns[comboBoxDistance.SelectedIndex - 1];
			}
		}

		private void comboBoxTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxTime.SelectedIndex == 0)
			{
				myPM.ColumnTime = "";
			}
			else
			{
				myPM.ColumnTime = (string)myDM.AvailableResultColumns[comboBoxTime.SelectedIndex - 1];
			}

		}

		private void comboBoxCost_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxCost.SelectedIndex == 0)
			{
				myPM.ColumnCost = "";
			}
			else
			{
				myPM.ColumnCost = (string)myDM.AvailableResultColumns[comboBoxCost.SelectedIndex - 1];
			}
		}

		private void comboBoxError_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxError.SelectedIndex == 0)
			{
				myPM.ColumnError = "";
			}
			else
			{
				myPM.ColumnError = (string)myDM.AvailableErrorColumns[comboBoxError.SelectedIndex - 1];
			}
			// SetGUI runs afterwards because the row-selection controls depend on
			// myPM.ErrorRequested.
			SetGUI ();
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			// Show the help file from this dll's execution folder
			string workstr = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The help file is expected beside the executing assembly.
			Help.ShowHelp(this, workstr + "\\MPMileage.chm", 
				HelpNavigator.Topic, "Setting_the_Database_Parameter.htm");
		}

		private void cbCalcField_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			myPM.RowSelectionValue = cbCalcField.Text;
		}

		private void cbCalcSelector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo position is cast directly, so the item order "all rows", "rows marked as",
			// "rows not marked as" must match RowSelectionModeEnum.
			myPM.RowSelectionMode = (RowSelectionModeEnum) cbCalcSelector.SelectedIndex;
			RepopulateCBCalcField();
			SetGUI();
		}

		/// <summary>
		/// The list is left as it is for "all rows". For "not marked as" (index 2) the fixed choice
		/// is "Okay"; for "marked as" it is "&lt;empty&gt;". A different current value from
		/// RowSelectionValueGUI is added as a second item and selected. For example, mode 1 with
		/// "Timeout" gives ["&lt;empty&gt;", "Timeout"] and index 1. The selection raises
		/// cbCalcField_SelectedIndexChanged, which stores the text.
		/// </summary>
		private void RepopulateCBCalcField()
		{
			if (cbCalcSelector.SelectedIndex > 0)
			{
				cbCalcField.Items.Clear();
				string curSetting = myPM.RowSelectionValueGUI;
				if (cbCalcSelector.SelectedIndex == 2)
				{
					// Selecting on Okays (not errors)
					cbCalcField.Items.Add("Okay");
					if (curSetting != "Okay")
					{
						cbCalcField.Items.Add(curSetting);
					}
					cbCalcField.SelectedIndex = (curSetting == "Okay" ? 0 : 1);
				}
				else
				{
					// Selecting errors
					cbCalcField.Items.Add("<empty>");
					if (curSetting != "<empty>")
					{
						cbCalcField.Items.Add(curSetting);
					}
					cbCalcField.SelectedIndex = (curSetting == "<empty>" ? 0 : 1);
				}
			}
		}

		/// <summary>
		/// Leaving the box reopens the source with whatever was typed.
		/// </summary>
		private void textBoxDataSource_Leave(object sender, System.EventArgs e)
		{
			ChangeDatabaseName(textBoxDataSource.Text);
		}

		private void textBoxDataSource_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
			// Suppressing the key press keeps it from being passed on to the text box.
			if (e.KeyCode == Keys.Enter)
			{
				// Enter reopens at once without waiting for focus to leave.
				ChangeDatabaseName(textBoxDataSource.Text);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		private void buttonSetUser_Click(object sender, System.EventArgs e)
		{
			// On OK, SetGUI refreshes the user label, and the source is reopened so the new
			// credentials are used. The form is disposed whatever the result.
			UserPasswordForm upf = new UserPasswordForm(myPM);
			if (upf.ShowDialog() == DialogResult.OK) 
			{
				SetGUI ();
				ChangeDatabaseName (myPM.DataSourceFile);
			}
			upf.Dispose();
		}

		private void checkBoxSetUserPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			myPM.ODBC_SetUser = checkBoxSetUserPassword.Checked;
			buttonSetUser.Enabled = myPM.ODBC_SetUser;
			// Toggling the override reopens the source, so the connection follows the new setting.
			ChangeDatabaseName (myPM.DataSourceFile);
		}

		private void buttonDisplayError_Click(object sender, System.EventArgs e)
		{
			myDM.DisplayODBCError();
		}

		/// <summary>
		/// Uses the same backslash rule as the data source dialog. A chosen file also becomes the
		/// new DefaultDirectory.
		/// </summary>
		private void buttonNewMapFile_Click(object sender, System.EventArgs e)
		{
			using (System.Windows.Forms.OpenFileDialog fileDlg = new OpenFileDialog())
			{
				fileDlg.Filter = "MapPoint Files (*.ptm)|*.ptm|All files (*.*)|*.*";

				fileDlg.ShowReadOnly = false;
				fileDlg.Multiselect = false;
				fileDlg.CheckFileExists = true;				
				fileDlg.Title = "Select the input MapPoint file";
				fileDlg.FilterIndex = 1;
				fileDlg.FileName = "";
				string workstr = textBoxMapPointFile.Text.Trim();
				if (workstr.Length > 0)
				{
					if (workstr[workstr.Length-1] != '\\')
					{
						fileDlg.FileName = workstr;
					}
					else
					{
						fileDlg.InitialDirectory = workstr;
					}
				}
				else
				{
					fileDlg.InitialDirectory = myPM.DefaultDirectory;
				}

				if (fileDlg.ShowDialog() == DialogResult.OK) 
				{
					textBoxMapPointFile.Text = fileDlg.FileName;
					myPM.MapPointFile = fileDlg.FileName;
					myPM.DefaultDirectory = Path.GetDirectoryName(fileDlg.FileName);
				}
			}
		}

		private void textBoxMapPointFile_TextChanged(object sender, System.EventArgs e)
		{
			myPM.MapPointFile = textBoxMapPointFile.Text;
		}

		private void comboLocationType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo position is cast directly, so the item order Pushpins, Street Addresses,
			// Coordinates must match LocationTypeEnum.
			myPM.LocationType = (LocationTypeEnum) comboLocationType.SelectedIndex;
			SetGUI();
		}

		private void buttonInputColumns_Click(object sender, System.EventArgs e)
		{
			using (InputLocationForm inputForm = new InputLocationForm(myPM, myDM))
			{
				inputForm.ShowDialog();
				// SetGUI runs whatever result the column form returns, since it may have changed
				// the model.
				SetGUI();
			}

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires each handler. cbCalcField is the only combo without
		/// DropDownList style, which lets it accept typed values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxDataSource = new System.Windows.Forms.GroupBox();
			this.buttonDisplayError = new System.Windows.Forms.Button();
			this.buttonSetUser = new System.Windows.Forms.Button();
			this.checkBoxSetUserPassword = new System.Windows.Forms.CheckBox();
			this.lblFileStatus = new System.Windows.Forms.Label();
			this.buttonDSFile = new System.Windows.Forms.Button();
			this.textBoxDataSource = new System.Windows.Forms.TextBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.groupBoxTable = new System.Windows.Forms.GroupBox();
			this.lblTable = new System.Windows.Forms.Label();
			this.comboBoxTable = new System.Windows.Forms.ComboBox();
			this.checkBoxHeader = new System.Windows.Forms.CheckBox();
			this.groupBoxInputColumns = new System.Windows.Forms.GroupBox();
			this.buttonInputColumns = new System.Windows.Forms.Button();
			this.buttonNewMapFile = new System.Windows.Forms.Button();
			this.textBoxMapPointFile = new System.Windows.Forms.TextBox();
			this.lblMapFile = new System.Windows.Forms.Label();
			this.comboLocationType = new System.Windows.Forms.ComboBox();
			this.lblLocationType = new System.Windows.Forms.Label();
			this.groupBoxOutputColumns = new System.Windows.Forms.GroupBox();
			this.lblError = new System.Windows.Forms.Label();
			this.lblCost = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblDistance = new System.Windows.Forms.Label();
			this.comboBoxError = new System.Windows.Forms.ComboBox();
			this.comboBoxCost = new System.Windows.Forms.ComboBox();
			this.comboBoxTime = new System.Windows.Forms.ComboBox();
			this.comboBoxDistance = new System.Windows.Forms.ComboBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.groupBoxRowSelect = new System.Windows.Forms.GroupBox();
			this.cbCalcField = new System.Windows.Forms.ComboBox();
			this.cbCalcSelector = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblRowSelect = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBoxDataSource.SuspendLayout();
			this.groupBoxTable.SuspendLayout();
			this.groupBoxInputColumns.SuspendLayout();
			this.groupBoxOutputColumns.SuspendLayout();
			this.groupBoxRowSelect.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(60, 519);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 16;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxDataSource
			// 
			this.groupBoxDataSource.Controls.Add(this.buttonDisplayError);
			this.groupBoxDataSource.Controls.Add(this.buttonSetUser);
			this.groupBoxDataSource.Controls.Add(this.checkBoxSetUserPassword);
			this.groupBoxDataSource.Controls.Add(this.lblFileStatus);
			this.groupBoxDataSource.Controls.Add(this.buttonDSFile);
			this.groupBoxDataSource.Controls.Add(this.textBoxDataSource);
			this.groupBoxDataSource.Controls.Add(this.lblSource);
			this.groupBoxDataSource.Controls.Add(this.comboBoxType);
			this.groupBoxDataSource.Controls.Add(this.lblType);
			this.groupBoxDataSource.Location = new System.Drawing.Point(10, 10);
			this.groupBoxDataSource.Name = "groupBoxDataSource";
			this.groupBoxDataSource.Size = new System.Drawing.Size(413, 157);
			this.groupBoxDataSource.TabIndex = 15;
			this.groupBoxDataSource.TabStop = false;
			this.groupBoxDataSource.Text = "Data Source";
			// 
			// buttonDisplayError
			// 
			this.buttonDisplayError.Location = new System.Drawing.Point(325, 121);
			this.buttonDisplayError.Name = "buttonDisplayError";
			this.buttonDisplayError.Size = new System.Drawing.Size(75, 23);
			this.buttonDisplayError.TabIndex = 5;
			this.buttonDisplayError.Text = "Details";
			this.toolTip1.SetToolTip(this.buttonDisplayError, "Press to see details of the ODBC connection error.");
			this.buttonDisplayError.UseVisualStyleBackColor = true;
			this.buttonDisplayError.Click += new System.EventHandler(this.buttonDisplayError_Click);
			// 
			// buttonSetUser
			// 
			this.buttonSetUser.Location = new System.Drawing.Point(294, 80);
			this.buttonSetUser.Name = "buttonSetUser";
			this.buttonSetUser.Size = new System.Drawing.Size(75, 23);
			this.buttonSetUser.TabIndex = 4;
			this.buttonSetUser.Text = "&Set User";
			this.toolTip1.SetToolTip(this.buttonSetUser, "Press this to set the username and password for this ODBC connection.");
			this.buttonSetUser.UseVisualStyleBackColor = true;
			this.buttonSetUser.Click += new System.EventHandler(this.buttonSetUser_Click);
			// 
			// checkBoxSetUserPassword
			// 
			this.checkBoxSetUserPassword.AutoSize = true;
			this.checkBoxSetUserPassword.Location = new System.Drawing.Point(83, 84);
			this.checkBoxSetUserPassword.Name = "checkBoxSetUserPassword";
			this.checkBoxSetUserPassword.Size = new System.Drawing.Size(121, 17);
			this.checkBoxSetUserPassword.TabIndex = 3;
			this.checkBoxSetUserPassword.Text = "Set user to: (not set)";
			this.toolTip1.SetToolTip(this.checkBoxSetUserPassword, "Set this checkbox to override the username and password for the ODBC connection.");
			this.checkBoxSetUserPassword.UseVisualStyleBackColor = true;
			this.checkBoxSetUserPassword.CheckedChanged += new System.EventHandler(this.checkBoxSetUserPassword_CheckedChanged);
			// 
			// lblFileStatus
			// 
			this.lblFileStatus.Location = new System.Drawing.Point(16, 124);
			this.lblFileStatus.Name = "lblFileStatus";
			this.lblFileStatus.Size = new System.Drawing.Size(383, 20);
			this.lblFileStatus.TabIndex = 5;
			// 
			// buttonDSFile
			// 
			this.buttonDSFile.Location = new System.Drawing.Point(375, 53);
			this.buttonDSFile.Name = "buttonDSFile";
			this.buttonDSFile.Size = new System.Drawing.Size(26, 20);
			this.buttonDSFile.TabIndex = 2;
			this.buttonDSFile.Text = "...";
			this.toolTip1.SetToolTip(this.buttonDSFile, "Press to select the data source (file or DSN)");
			this.buttonDSFile.UseVisualStyleBackColor = true;
			this.buttonDSFile.Click += new System.EventHandler(this.buttonDSFile_Click);
			// 
			// textBoxDataSource
			// 
			this.textBoxDataSource.Location = new System.Drawing.Point(83, 53);
			this.textBoxDataSource.Name = "textBoxDataSource";
			this.textBoxDataSource.Size = new System.Drawing.Size(286, 20);
			this.textBoxDataSource.TabIndex = 1;
			this.toolTip1.SetToolTip(this.textBoxDataSource, "Enter the data source (file or DSN)");
			this.textBoxDataSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDataSource_KeyDown);
			this.textBoxDataSource.Leave += new System.EventHandler(this.textBoxDataSource_Leave);
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.Location = new System.Drawing.Point(9, 57);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(70, 13);
			this.lblSource.TabIndex = 2;
			this.lblSource.Text = "Data Source:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(83, 20);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(186, 21);
			this.comboBoxType.TabIndex = 0;
			this.toolTip1.SetToolTip(this.comboBoxType, "Select the type of data source");
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(9, 22);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(34, 13);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Type:";
			// 
			// groupBoxTable
			// 
			this.groupBoxTable.Controls.Add(this.lblTable);
			this.groupBoxTable.Controls.Add(this.comboBoxTable);
			this.groupBoxTable.Controls.Add(this.checkBoxHeader);
			this.groupBoxTable.Location = new System.Drawing.Point(10, 177);
			this.groupBoxTable.Name = "groupBoxTable";
			this.groupBoxTable.Size = new System.Drawing.Size(413, 52);
			this.groupBoxTable.TabIndex = 16;
			this.groupBoxTable.TabStop = false;
			this.groupBoxTable.Text = "Table";
			// 
			// lblTable
			// 
			this.lblTable.AutoSize = true;
			this.lblTable.Location = new System.Drawing.Point(10, 19);
			this.lblTable.Name = "lblTable";
			this.lblTable.Size = new System.Drawing.Size(37, 13);
			this.lblTable.TabIndex = 8;
			this.lblTable.Text = "Table:";
			// 
			// comboBoxTable
			// 
			this.comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTable.FormattingEnabled = true;
			this.comboBoxTable.Location = new System.Drawing.Point(58, 16);
			this.comboBoxTable.Name = "comboBoxTable";
			this.comboBoxTable.Size = new System.Drawing.Size(165, 21);
			this.comboBoxTable.TabIndex = 6;
			this.toolTip1.SetToolTip(this.comboBoxTable, "Select the database table to use.");
			this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged);
			// 
			// checkBoxHeader
			// 
			this.checkBoxHeader.AutoSize = true;
			this.checkBoxHeader.Location = new System.Drawing.Point(258, 19);
			this.checkBoxHeader.Name = "checkBoxHeader";
			this.checkBoxHeader.Size = new System.Drawing.Size(139, 17);
			this.checkBoxHeader.TabIndex = 7;
			this.checkBoxHeader.Text = "Contains a Header Row";
			this.toolTip1.SetToolTip(this.checkBoxHeader, "Does this Excel worksheet table contain a header row at the top?");
			this.checkBoxHeader.UseVisualStyleBackColor = true;
			this.checkBoxHeader.CheckedChanged += new System.EventHandler(this.checkBoxHeader_CheckedChanged);
			// 
			// groupBoxInputColumns
			// 
			this.groupBoxInputColumns.Controls.Add(this.buttonInputColumns);
			this.groupBoxInputColumns.Controls.Add(this.buttonNewMapFile);
			this.groupBoxInputColumns.Controls.Add(this.textBoxMapPointFile);
			this.groupBoxInputColumns.Controls.Add(this.lblMapFile);
			this.groupBoxInputColumns.Controls.Add(this.comboLocationType);
			this.groupBoxInputColumns.Controls.Add(this.lblLocationType);
			this.groupBoxInputColumns.Location = new System.Drawing.Point(10, 235);
			this.groupBoxInputColumns.Name = "groupBoxInputColumns";
			this.groupBoxInputColumns.Size = new System.Drawing.Size(413, 98);
			this.groupBoxInputColumns.TabIndex = 17;
			this.groupBoxInputColumns.TabStop = false;
			this.groupBoxInputColumns.Text = "Input Columns";
			// 
			// buttonInputColumns
			// 
			this.buttonInputColumns.Location = new System.Drawing.Point(258, 20);
			this.buttonInputColumns.Name = "buttonInputColumns";
			this.buttonInputColumns.Size = new System.Drawing.Size(75, 23);
			this.buttonInputColumns.TabIndex = 2;
			this.buttonInputColumns.Text = "Set Columns";
			this.toolTip1.SetToolTip(this.buttonInputColumns, "Press this button to set the location column assignments");
			this.buttonInputColumns.UseVisualStyleBackColor = true;
			this.buttonInputColumns.Click += new System.EventHandler(this.buttonInputColumns_Click);
			// 
			// buttonNewMapFile
			// 
			this.buttonNewMapFile.Location = new System.Drawing.Point(381, 64);
			this.buttonNewMapFile.Name = "buttonNewMapFile";
			this.buttonNewMapFile.Size = new System.Drawing.Size(26, 20);
			this.buttonNewMapFile.TabIndex = 4;
			this.buttonNewMapFile.Text = "...";
			this.toolTip1.SetToolTip(this.buttonNewMapFile, "Press this to select the input MapPoint map file.");
			this.buttonNewMapFile.UseVisualStyleBackColor = true;
			this.buttonNewMapFile.Click += new System.EventHandler(this.buttonNewMapFile_Click);
			// 
			// textBoxMapPointFile
			// 
			this.textBoxMapPointFile.Location = new System.Drawing.Point(12, 64);
			this.textBoxMapPointFile.Name = "textBoxMapPointFile";
			this.textBoxMapPointFile.Size = new System.Drawing.Size(368, 20);
			this.textBoxMapPointFile.TabIndex = 3;
			this.toolTip1.SetToolTip(this.textBoxMapPointFile, "Enter the name of the MapPoint file that contains the pushpin locations.");
			this.textBoxMapPointFile.TextChanged += new System.EventHandler(this.textBoxMapPointFile_TextChanged);
			// 
			// lblMapFile
			// 
			this.lblMapFile.AutoSize = true;
			this.lblMapFile.Location = new System.Drawing.Point(10, 48);
			this.lblMapFile.Name = "lblMapFile";
			this.lblMapFile.Size = new System.Drawing.Size(212, 13);
			this.lblMapFile.TabIndex = 4;
			this.lblMapFile.Text = "MapPoint (ptm) file containing the pushpins:";
			// 
			// comboLocationType
			// 
			this.comboLocationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLocationType.FormattingEnabled = true;
			this.comboLocationType.Items.AddRange(new object[] {
				"Pushpins",
				"Street Addresses",
				"Coordinates"});
			this.comboLocationType.Location = new System.Drawing.Point(94, 21);
			this.comboLocationType.Name = "comboLocationType";
			this.comboLocationType.Size = new System.Drawing.Size(121, 21);
			this.comboLocationType.TabIndex = 1;
			this.toolTip1.SetToolTip(this.comboLocationType, "How are the route start and end points located?");
			this.comboLocationType.SelectedIndexChanged += new System.EventHandler(this.comboLocationType_SelectedIndexChanged);
			// 
			// lblLocationType
			// 
			this.lblLocationType.AutoSize = true;
			this.lblLocationType.Location = new System.Drawing.Point(9, 24);
			this.lblLocationType.Name = "lblLocationType";
			this.lblLocationType.Size = new System.Drawing.Size(74, 13);
			this.lblLocationType.TabIndex = 0;
			this.lblLocationType.Text = "Locations are:";
			// 
			// groupBoxOutputColumns
			// 
			this.groupBoxOutputColumns.Controls.Add(this.lblError);
			this.groupBoxOutputColumns.Controls.Add(this.lblCost);
			this.groupBoxOutputColumns.Controls.Add(this.lblTime);
			this.groupBoxOutputColumns.Controls.Add(this.lblDistance);
			this.groupBoxOutputColumns.Controls.Add(this.comboBoxError);
			this.groupBoxOutputColumns.Controls.Add(this.comboBoxCost);
			this.groupBoxOutputColumns.Controls.Add(this.comboBoxTime);
			this.groupBoxOutputColumns.Controls.Add(this.comboBoxDistance);
			this.groupBoxOutputColumns.Location = new System.Drawing.Point(10, 339);
			this.groupBoxOutputColumns.Name = "groupBoxOutputColumns";
			this.groupBoxOutputColumns.Size = new System.Drawing.Size(413, 84);
			this.groupBoxOutputColumns.TabIndex = 18;
			this.groupBoxOutputColumns.TabStop = false;
			this.groupBoxOutputColumns.Text = "Output Columns";
			// 
			// lblError
			// 
			this.lblError.AutoSize = true;
			this.lblError.Location = new System.Drawing.Point(198, 52);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(37, 13);
			this.lblError.TabIndex = 12;
			this.lblError.Text = "Errors:";
			// 
			// lblCost
			// 
			this.lblCost.AutoSize = true;
			this.lblCost.Location = new System.Drawing.Point(16, 51);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(36, 13);
			this.lblCost.TabIndex = 11;
			this.lblCost.Text = "Costs:";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(198, 24);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(38, 13);
			this.lblTime.TabIndex = 10;
			this.lblTime.Text = "Times:";
			// 
			// lblDistance
			// 
			this.lblDistance.AutoSize = true;
			this.lblDistance.Location = new System.Drawing.Point(16, 24);
			this.lblDistance.Name = "lblDistance";
			this.lblDistance.Size = new System.Drawing.Size(57, 13);
			this.lblDistance.TabIndex = 9;
			this.lblDistance.Text = "Distances:";
			// 
			// comboBoxError
			// 
			this.comboBoxError.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxError.FormattingEnabled = true;
			this.comboBoxError.Location = new System.Drawing.Point(258, 48);
			this.comboBoxError.Name = "comboBoxError";
			this.comboBoxError.Size = new System.Drawing.Size(101, 21);
			this.comboBoxError.TabIndex = 13;
			this.toolTip1.SetToolTip(this.comboBoxError, "Select the column (if any) that will store the status/error results.");
			this.comboBoxError.SelectedIndexChanged += new System.EventHandler(this.comboBoxError_SelectedIndexChanged);
			// 
			// comboBoxCost
			// 
			this.comboBoxCost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCost.FormattingEnabled = true;
			this.comboBoxCost.Location = new System.Drawing.Point(76, 47);
			this.comboBoxCost.Name = "comboBoxCost";
			this.comboBoxCost.Size = new System.Drawing.Size(101, 21);
			this.comboBoxCost.TabIndex = 12;
			this.toolTip1.SetToolTip(this.comboBoxCost, "Select the column (if any) that will store the calculated route costs.");
			this.comboBoxCost.SelectedIndexChanged += new System.EventHandler(this.comboBoxCost_SelectedIndexChanged);
			// 
			// comboBoxTime
			// 
			this.comboBoxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTime.FormattingEnabled = true;
			this.comboBoxTime.Location = new System.Drawing.Point(258, 20);
			this.comboBoxTime.Name = "comboBoxTime";
			this.comboBoxTime.Size = new System.Drawing.Size(101, 21);
			this.comboBoxTime.TabIndex = 11;
			this.toolTip1.SetToolTip(this.comboBoxTime, "Select the column (if any) that will store the calculated travel times.");
			this.comboBoxTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxTime_SelectedIndexChanged);
			// 
			// comboBoxDistance
			// 
			this.comboBoxDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDistance.FormattingEnabled = true;
			this.comboBoxDistance.Location = new System.Drawing.Point(76, 20);
			this.comboBoxDistance.Name = "comboBoxDistance";
			this.comboBoxDistance.Size = new System.Drawing.Size(101, 21);
			this.comboBoxDistance.TabIndex = 10;
			this.toolTip1.SetToolTip(this.comboBoxDistance, "Select the column (if any) that will store the calculated distances.");
			this.comboBoxDistance.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistance_SelectedIndexChanged);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(287, 519);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 17;
			this.buttonHelp.Text = "&Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// groupBoxRowSelect
			// 
			this.groupBoxRowSelect.Controls.Add(this.cbCalcField);
			this.groupBoxRowSelect.Controls.Add(this.cbCalcSelector);
			this.groupBoxRowSelect.Controls.Add(this.label1);
			this.groupBoxRowSelect.Controls.Add(this.lblRowSelect);
			this.groupBoxRowSelect.Location = new System.Drawing.Point(10, 426);
			this.groupBoxRowSelect.Name = "groupBoxRowSelect";
			this.groupBoxRowSelect.Size = new System.Drawing.Size(413, 70);
			this.groupBoxRowSelect.TabIndex = 19;
			this.groupBoxRowSelect.TabStop = false;
			this.groupBoxRowSelect.Text = "Row Selection";
			// 
			// cbCalcField
			// 
			this.cbCalcField.FormattingEnabled = true;
			this.cbCalcField.Location = new System.Drawing.Point(231, 35);
			this.cbCalcField.Name = "cbCalcField";
			this.cbCalcField.Size = new System.Drawing.Size(121, 21);
			this.cbCalcField.TabIndex = 15;
			this.toolTip1.SetToolTip(this.cbCalcField, "Rows will be chosen or excluded according to this value in the Error column.");
			this.cbCalcField.SelectedIndexChanged += new System.EventHandler(this.cbCalcField_SelectedIndexChanged);
			// 
			// cbCalcSelector
			// 
			this.cbCalcSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCalcSelector.FormattingEnabled = true;
			this.cbCalcSelector.Items.AddRange(new object[] {
				"all rows",
				"rows marked as",
				"rows not marked as "});
			this.cbCalcSelector.Location = new System.Drawing.Point(93, 35);
			this.cbCalcSelector.Name = "cbCalcSelector";
			this.cbCalcSelector.Size = new System.Drawing.Size(121, 21);
			this.cbCalcSelector.TabIndex = 14;
			this.toolTip1.SetToolTip(this.cbCalcSelector, "Select how the rows will be selected.");
			this.cbCalcSelector.SelectedIndexChanged += new System.EventHandler(this.cbCalcSelector_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(47, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select ";
			// 
			// lblRowSelect
			// 
			this.lblRowSelect.AutoSize = true;
			this.lblRowSelect.Location = new System.Drawing.Point(9, 16);
			this.lblRowSelect.Name = "lblRowSelect";
			this.lblRowSelect.Size = new System.Drawing.Size(253, 13);
			this.lblRowSelect.TabIndex = 0;
			this.lblRowSelect.Text = "Specific rows can be selected with the error column.";
			// 
			// DataForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(439, 554);
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxRowSelect);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.groupBoxOutputColumns);
			this.Controls.Add(this.groupBoxInputColumns);
			this.Controls.Add(this.groupBoxTable);
			this.Controls.Add(this.groupBoxDataSource);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DataForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "MPMileage: Database Parameters";
			this.Load += new System.EventHandler(this.DataForm_OnLoad);
			this.groupBoxDataSource.ResumeLayout(false);
			this.groupBoxDataSource.PerformLayout();
			this.groupBoxTable.ResumeLayout(false);
			this.groupBoxTable.PerformLayout();
			this.groupBoxInputColumns.ResumeLayout(false);
			this.groupBoxInputColumns.PerformLayout();
			this.groupBoxOutputColumns.ResumeLayout(false);
			this.groupBoxOutputColumns.PerformLayout();
			this.groupBoxRowSelect.ResumeLayout(false);
			this.groupBoxRowSelect.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
