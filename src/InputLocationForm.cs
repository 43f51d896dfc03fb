using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace MPMileage
{
	internal class InputLocationForm : Form
	{
		/// <summary>
		/// Model that every handler writes into; the form keeps no copy of the choices, so edits
		/// take effect at once rather than when the dialog closes.
		/// </summary>
		ParameterModel myPM;
		/// <summary>
		/// Source of the column lists; the handlers index these lists again on every change,
		/// relying on them being in the same order as when the combo boxes were filled.
		/// </summary>
		DataManager myDM;
		/// <summary>
		/// The three flags are set from the model's location type; at most one of them is true, and
		/// they decide which controls are visible.
		/// </summary>
		bool bPushpins;
		bool bCoordinates;
		bool bAddresses;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpStart;
		private System.Windows.Forms.Label lblPin_Start;
		private System.Windows.Forms.ComboBox cbPinStart;
		private System.Windows.Forms.GroupBox grpEnd;
		private System.Windows.Forms.Label lblPin_End;
		private System.Windows.Forms.ComboBox cbPinEnd;
		private System.Windows.Forms.Label lblLongitude_Start;
		private System.Windows.Forms.ComboBox cbLongitudeStart;
		private System.Windows.Forms.Label lblLatitude_Start;
		private System.Windows.Forms.ComboBox cbLatitudeStart;
		private System.Windows.Forms.Label lblLongitude_End;
		private System.Windows.Forms.ComboBox cbLongitudeEnd;
		private System.Windows.Forms.Label lblLatitude_End;
		private System.Windows.Forms.ComboBox cbLatitudeEnd;
		private System.Windows.Forms.Label lblPostcode_Start;
		private System.Windows.Forms.ComboBox cbPostcodeStart;
		private System.Windows.Forms.Label lblCountry_Start;
		private System.Windows.Forms.ComboBox cbCountryStart;
		private System.Windows.Forms.Label lblOtherCity_Start;
		private System.Windows.Forms.ComboBox cbOtherCityStart;
		private System.Windows.Forms.Label lblRegion_Start;
		private System.Windows.Forms.ComboBox cbRegionStart;
		private System.Windows.Forms.Label lblStreet_Start;
		private System.Windows.Forms.ComboBox cbStreetStart;
		private System.Windows.Forms.Label lblCity_Start;
		private System.Windows.Forms.ComboBox cbCityStart;
		private System.Windows.Forms.Label lblPostcode_End;
		private System.Windows.Forms.ComboBox cbPostcodeEnd;
		private System.Windows.Forms.Label lblCountry_End;
		private System.Windows.Forms.ComboBox cbCountryEnd;
		private System.Windows.Forms.Label lblOtherCity_End;
		private System.Windows.Forms.ComboBox cbOtherCityEnd;
		private System.Windows.Forms.Label lblRegion_End;
		private System.Windows.Forms.ComboBox cbRegionEnd;
		private System.Windows.Forms.Label lblStreet_End;
		private System.Windows.Forms.ComboBox cbStreetEnd;
		private System.Windows.Forms.Label lblCity_End;
		private System.Windows.Forms.ComboBox cbCityEnd;
		private CheckBox chFixedCountry;
		private ComboBox cbCountry;
		private Label lblPrimaryKey;
		private ComboBox cbPrimaryKey;

		/// <summary>
		/// InitializeComponent must run first because it creates the controls and wires the
		/// handlers that the rest of the constructor relies on.
		/// </summary>
		internal InputLocationForm(ParameterModel pm, DataManager dm)
		{
			this.InitializeComponent();
			this.myPM = pm;
			this.myDM = dm;
			this.bPushpins = (this.myPM.LocationType == LocationTypeEnum.Pushpins);
			this.bCoordinates = (this.myPM.LocationType == LocationTypeEnum.Coordinates);
			this.bAddresses = (this.myPM.LocationType == LocationTypeEnum.StreetAddress);
			// The flags are set before this line because checking the box fires
			// chFixedCountry_CheckedChanged, which reads bAddresses.
			this.chFixedCountry.Checked = this.myPM.UseFixedCountry;
			// If the stored country is in the fixed list, selecting it fires
			// cbCountry_SelectedIndexChanged, which writes the same value back to the model.
			this.cbCountry.SelectedItem = this.myPM.FixedCountry;

			this.chFixedCountry.Visible = this.bAddresses;
			this.cbCountry.Visible = this.bAddresses;
			this.cbCountry.Enabled = this.myPM.UseFixedCountry;

			this.lblPin_Start.Visible = this.bPushpins;
			this.lblPin_End.Visible = this.bPushpins;
			this.cbPinStart.Visible = this.bPushpins;
			this.cbPinEnd.Visible = this.bPushpins;

			this.lblLongitude_Start.Visible = this.bCoordinates;
			this.lblLongitude_End.Visible = this.bCoordinates;
			this.lblLatitude_Start.Visible = this.bCoordinates;
			this.lblLatitude_End.Visible = this.bCoordinates;
			this.cbLongitudeStart.Visible = this.bCoordinates;
			this.cbLongitudeEnd.Visible = this.bCoordinates;
			this.cbLatitudeStart.Visible = this.bCoordinates;
			this.cbLatitudeEnd.Visible = this.bCoordinates;

			this.lblStreet_Start.Visible = this.bAddresses;
			this.lblStreet_End.Visible = this.bAddresses;
			this.lblCity_Start.Visible = this.bAddresses;
			this.lblCity_End.Visible = this.bAddresses;
			this.lblOtherCity_Start.Visible = this.bAddresses;
			this.lblOtherCity_End.Visible = this.bAddresses;
			this.lblRegion_Start.Visible = this.bAddresses;
			this.lblRegion_End.Visible = this.bAddresses;
			this.lblPostcode_Start.Visible = this.bAddresses;
			this.lblPostcode_End.Visible = this.bAddresses;
			// The per-row country pickers are hidden while a fixed country overrides them;
			// chFixedCountry_CheckedChanged applies the same rule when the box is toggled.
			this.lblCountry_Start.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.lblCountry_End.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.cbStreetStart.Visible = this.bAddresses;
			this.cbStreetEnd.Visible = this.bAddresses;
			this.cbCityStart.Visible = this.bAddresses;
			this.cbCityEnd.Visible = this.bAddresses;
			this.cbOtherCityStart.Visible = this.bAddresses;
			this.cbOtherCityEnd.Visible = this.bAddresses;
			this.cbRegionStart.Visible = this.bAddresses;
			this.cbRegionEnd.Visible = this.bAddresses;
			this.cbPostcodeStart.Visible = this.bAddresses;
			this.cbPostcodeEnd.Visible = this.bAddresses;
			this.cbCountryStart.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.cbCountryEnd.Visible = this.bAddresses && !this.myPM.UseFixedCountry;

			// No primary key picker is shown for pushpins.
			this.lblPrimaryKey.Visible = this.bAddresses || this.bCoordinates;
			this.cbPrimaryKey.Visible = this.bAddresses || this.bCoordinates;

			this.cbPinStart.Items.Clear();
			this.cbPinEnd.Items.Clear();
			this.cbLongitudeStart.Items.Clear();
			this.cbLongitudeEnd.Items.Clear();
			this.cbLatitudeStart.Items.Clear();
			this.cbLatitudeEnd.Items.Clear();
			this.cbStreetStart.Items.Clear();
			this.cbStreetEnd.Items.Clear();
			this.cbCityStart.Items.Clear();
			this.cbCityEnd.Items.Clear();
			this.cbOtherCityStart.Items.Clear();
			this.cbOtherCityEnd.Items.Clear();
			this.cbRegionStart.Items.Clear();
			this.cbRegionEnd.Items.Clear();
			this.cbPostcodeStart.Items.Clear();
			this.cbPostcodeEnd.Items.Clear();
			this.cbCountryStart.Items.Clear();
			this.cbCountryEnd.Items.Clear();
			this.cbPrimaryKey.Items.Clear();

			this.cbStreetStart.Items.Add("<none>");
			this.cbStreetEnd.Items.Add("<none>");
			this.cbCityStart.Items.Add("<none>");
			this.cbCityEnd.Items.Add("<none>");
			this.cbOtherCityStart.Items.Add("<none>");
			this.cbOtherCityEnd.Items.Add("<none>");
			this.cbRegionStart.Items.Add("<none>");
			this.cbRegionEnd.Items.Add("<none>");
			this.cbPostcodeStart.Items.Add("<none>");
			this.cbPostcodeEnd.Items.Add("<none>");
			this.cbCountryStart.Items.Add("<none>");
			this.cbCountryEnd.Items.Add("<none>");


			// Each text column goes into the pushpin and address boxes, and each stored column
			// name selects its matching row. For example, with columns ["Name","Street","Town"]
			// and ColumnStart_Street "Street" (index 1), cbStreetStart gets index 2, and its
			// handler maps 2 - 1 back to "Street".
			ArrayList locationColumns = this.myDM.AvailableLocationColumns;
			// Starts at -1 because the loop increments before use, which gives 0 for the first
			// element.
			int index = -1;
			foreach(string element in locationColumns)
			{
				index++;
				this.cbPinStart.Items.Add(element);
				this.cbPinEnd.Items.Add(element);
				this.cbStreetStart.Items.Add(element);
				this.cbCityStart.Items.Add(element);
				this.cbOtherCityStart.Items.Add(element);
				this.cbRegionStart.Items.Add(element);
				this.cbCountryStart.Items.Add(element);
				this.cbStreetEnd.Items.Add(element);
				this.cbCityEnd.Items.Add(element);
				this.cbOtherCityEnd.Items.Add(element);
				this.cbRegionEnd.Items.Add(element);
				this.cbCountryEnd.Items.Add(element);

				// Every match overwrites the earlier one, so if a column name occurs twice the
				// later position is selected.
				if (element == this.myPM.ColumnStart_Pushpin)
				{
					this.cbPinStart.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnEnd_Pushpin)
				{
					this.cbPinEnd.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnStart_Street)
				{
					this.cbStreetStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_Street)
				{
					this.cbStreetEnd.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnStart_City)
				{
					this.cbCityStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_City)
				{
					this.cbCityEnd.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnStart_OtherCity)
				{
					this.cbOtherCityStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_OtherCity)
				{
					this.cbOtherCityEnd.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnStart_Region)
				{
					this.cbRegionStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_Region)
				{
					this.cbRegionEnd.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnStart_Country)
				{
					this.cbCountryStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_Country)
				{
					this.cbCountryEnd.SelectedIndex = index + 1;
				}
			}
			ArrayList locationNumColumns = this.myDM.AvailableNumLocationColumns;
			index = -1;
			foreach(string element in locationNumColumns)
			{
				index++;
				this.cbLongitudeStart.Items.Add(element);
				this.cbLongitudeEnd.Items.Add(element);
				this.cbLatitudeStart.Items.Add(element);
				this.cbLatitudeEnd.Items.Add(element);
				this.cbPostcodeStart.Items.Add(element);
				this.cbPostcodeEnd.Items.Add(element);

				if (element == this.myPM.ColumnStart_Longitude)
				{
					this.cbLongitudeStart.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnEnd_Longitude)
				{
					this.cbLongitudeEnd.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnStart_Latitude)
				{
					this.cbLatitudeStart.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnEnd_Latitude)
				{
					this.cbLatitudeEnd.SelectedIndex = index;
				}
				if (element == this.myPM.ColumnStart_Postcode)
				{
					this.cbPostcodeStart.SelectedIndex = index + 1;
				}
				if (element == this.myPM.ColumnEnd_Postcode)
				{
					this.cbPostcodeEnd.SelectedIndex = index + 1;
				}
			}

			ArrayList idColumns = this.myDM.AvailablePKeyColumns;
			foreach (string s in idColumns)
			{
				this.cbPrimaryKey.Items.Add(s);
				if (s == this.myPM.Column_PKey)
				{
					this.cbPrimaryKey.SelectedIndex = this.cbPrimaryKey.Items.Count - 1;
				}
			}
			// When the stored key matches no column, the first key column becomes the key and is
			// written to the model. Without key columns the key stays unset.
			if (this.cbPrimaryKey.SelectedIndex < 0 && idColumns.Count > 0) // no PrimaryKey set
			{
				this.cbPrimaryKey.SelectedIndex = 0;
				this.myPM.Column_PKey = this.cbPrimaryKey.SelectedItem as string;
			}
			// For coordinates, index 0 is the first numeric column, so an unset coordinate falls
			// back to that column. Without numeric columns the coordinates stay unset.
			if (this.cbLongitudeStart.SelectedIndex < 0 && locationNumColumns.Count > 0) // no longitudes set
			{
				this.cbLongitudeStart.SelectedIndex = 0;
			}
			if (this.cbLatitudeStart.SelectedIndex < 0 && locationNumColumns.Count > 0) // no latitudes
			{
				this.cbLatitudeStart.SelectedIndex = 0;
			}
			if (this.cbLongitudeEnd.SelectedIndex < 0 && locationNumColumns.Count > 0) // no longitudes set
			{
				this.cbLongitudeEnd.SelectedIndex = 0;
			}
			if (this.cbLatitudeEnd.SelectedIndex < 0 && locationNumColumns.Count > 0) // no latitudes
			{
				this.cbLatitudeEnd.SelectedIndex = 0;
			}
			if (this.cbStreetStart.SelectedIndex < 0) // no street columns set
			{
				this.cbStreetStart.SelectedIndex = 0;
			}
			if (this.cbCityStart.SelectedIndex < 0) // no city columns set
			{
				this.cbCityStart.SelectedIndex = 0;
			}
			if (this.cbOtherCityStart.SelectedIndex < 0) // no othercity columns set
			{
				this.cbOtherCityStart.SelectedIndex = 0;
			}
			if (this.cbRegionStart.SelectedIndex < 0) // no region columns set
			{
				this.cbRegionStart.SelectedIndex = 0;
			}
			if (this.cbPostcodeStart.SelectedIndex < 0) // no postcode columns set
			{
				this.cbPostcodeStart.SelectedIndex = 0;
			}
			if (this.cbCountryStart.SelectedIndex < 0) // no country columns set
			{
				this.cbCountryStart.SelectedIndex = 0;
			}
			if (this.cbStreetEnd.SelectedIndex < 0) // no street columns set
			{
				this.cbStreetEnd.SelectedIndex = 0;
			}
			if (this.cbCityEnd.SelectedIndex < 0) // no city columns set
			{
				this.cbCityEnd.SelectedIndex = 0;
			}
			if (this.cbOtherCityEnd.SelectedIndex < 0) // no othercity columns set
			{
				this.cbOtherCityEnd.SelectedIndex = 0;
			}
			if (this.cbRegionEnd.SelectedIndex < 0) // no region columns set
			{
				this.cbRegionEnd.SelectedIndex = 0;
			}
			if (this.cbPostcodeEnd.SelectedIndex < 0) // no postcode columns set
			{
				this.cbPostcodeEnd.SelectedIndex = 0;
			}
			if (this.cbCountryEnd.SelectedIndex < 0) // no country columns set
			{
				this.cbCountryEnd.SelectedIndex = 0;
			}

		} // end constructor

		/// <summary>
		/// The designer gives this button DialogResult.OK. The model already holds every selection,
		/// so closing is all that is left to do.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Opens the compiled help file that sits next to the running assembly, at this dialog's
		/// topic.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			string p = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			Help.ShowHelp(this, p + "\\MPMileage.chm", HelpNavigator.Topic, "Setting_the_Input_Location_Fie.htm");
		}

		/// <summary>
		/// Pushpin boxes hold exactly the text column list, so the selected index maps straight to
		/// the list position.
		/// </summary>
		private void cbPinStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnStart_Pushpin = (string)(myDM.AvailableLocationColumns[this.cbPinStart.SelectedIndex]);
		}

		private void cbPinEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnEnd_Pushpin = (string)(myDM.AvailableLocationColumns[this.cbPinEnd.SelectedIndex]);
		}

		private void cbLongitudeStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnStart_Longitude = (string)(myDM.AvailableNumLocationColumns[this.cbLongitudeStart.SelectedIndex]);
		}

		private void cbLatitudeStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnStart_Latitude = (string)(myDM.AvailableNumLocationColumns[this.cbLatitudeStart.SelectedIndex]);
		}

		private void cbLongitudeEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnEnd_Longitude = (string)(myDM.AvailableNumLocationColumns[this.cbLongitudeEnd.SelectedIndex]);
		}

		private void cbLatitudeEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.ColumnEnd_Latitude = (string)(myDM.AvailableNumLocationColumns[this.cbLatitudeEnd.SelectedIndex]);
		}

		private void cbStreetStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbStreetStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_Street = "";
				return;
			}
			this.myPM.ColumnStart_Street = (string)(myDM.AvailableLocationColumns[this.cbStreetStart.SelectedIndex - 1]);
		}

		private void cbCityStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbCityStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_City = "";
				return;
			}
			this.myPM.ColumnStart_City = (string)(myDM.AvailableLocationColumns[this.cbCityStart.SelectedIndex - 1]);
		}

		private void cbOtherCityStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbOtherCityStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_OtherCity = "";
				return;
			}
			this.myPM.ColumnStart_OtherCity = (string)(myDM.AvailableLocationColumns[this.cbOtherCityStart.SelectedIndex - 1]);
		}

		private void cbRegionStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbRegionStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_Region = "";
				return;
			}
			this.myPM.ColumnStart_Region = (string)(myDM.AvailableLocationColumns[this.cbRegionStart.SelectedIndex - 1]);
		}

		/// <summary>
		/// Unlike the other address parts, postcode indexes the numeric column list, matching how
		/// its box was filled.
		/// </summary>
		private void cbPostcodeStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbPostcodeStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_Postcode = "";
				return;
			}
			this.myPM.ColumnStart_Postcode = (string)(myDM.AvailableNumLocationColumns[this.cbPostcodeStart.SelectedIndex - 1]);
		}

		private void cbCountryStart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbCountryStart.SelectedIndex == 0)
			{
				this.myPM.ColumnStart_Country = "";
				return;
			}
			this.myPM.ColumnStart_Country = (string)(myDM.AvailableLocationColumns[this.cbCountryStart.SelectedIndex - 1]);
		}

		private void cbStreetEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbStreetEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_Street = "";
				return;
			}
			this.myPM.ColumnEnd_Street = (string)(myDM.AvailableLocationColumns[this.cbStreetEnd.SelectedIndex - 1]);
		}

		private void cbCityEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbCityEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_City = "";
				return;
			}
			this.myPM.ColumnEnd_City = (string)(myDM.AvailableLocationColumns[this.cbCityEnd.SelectedIndex - 1]);
		}

		private void cbOtherCityEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbOtherCityEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_OtherCity = "";
				return;
			}
			this.myPM.ColumnEnd_OtherCity = (string)(myDM.AvailableLocationColumns[this.cbOtherCityEnd.SelectedIndex - 1]);
		}

		private void cbRegionEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbRegionEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_Region = "";
				return;
			}
			this.myPM.ColumnEnd_Region = (string)(myDM.AvailableLocationColumns[this.cbRegionEnd.SelectedIndex - 1]);
		}

		private void cbPostcodeEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbPostcodeEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_Postcode = "";
				return;
			}
			this.myPM.ColumnEnd_Postcode = (string)(myDM.AvailableNumLocationColumns[this.cbPostcodeEnd.SelectedIndex - 1]);
		}

		private void cbCountryEnd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbCountryEnd.SelectedIndex == 0)
			{
				this.myPM.ColumnEnd_Country = "";
				return;
			}
			this.myPM.ColumnEnd_Country = (string)(myDM.AvailableLocationColumns[this.cbCountryEnd.SelectedIndex - 1]);
		}

		/// <summary>
		/// The override hides the per-row country pickers and enables the fixed-country list.
		/// Turning it off leaves the model's FixedCountry and the column choices unchanged.
		/// </summary>
		private void chFixedCountry_CheckedChanged(object sender, EventArgs e)
		{
			this.myPM.UseFixedCountry = chFixedCountry.Checked;
			this.cbCountry.Enabled = this.myPM.UseFixedCountry;
			this.lblCountry_Start.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.lblCountry_End.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.cbCountryStart.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
			this.cbCountryEnd.Visible = this.bAddresses && !this.myPM.UseFixedCountry;
		}

		/// <summary>
		/// "as string" yields null when nothing is selected, and the model receives that null.
		/// </summary>
		private void cbCountry_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.myPM.FixedCountry = this.cbCountry.SelectedItem as string;
		}

		/// <summary>
		/// Key names come straight from the selected item, since this box has no offset entry; with
		/// no selection the cast yields null.
		/// </summary>
		private void cbPrimaryKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.myPM.Column_PKey = (string)(this.cbPrimaryKey.SelectedItem);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit Dispose; the base
			// class is called in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MPMileage.InputLocationForm));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.grpStart = new System.Windows.Forms.GroupBox();
			this.lblPostcode_Start = new System.Windows.Forms.Label();
			this.cbPostcodeStart = new System.Windows.Forms.ComboBox();
			this.lblCountry_Start = new System.Windows.Forms.Label();
			this.cbCountryStart = new System.Windows.Forms.ComboBox();
			this.lblOtherCity_Start = new System.Windows.Forms.Label();
			this.cbOtherCityStart = new System.Windows.Forms.ComboBox();
			this.lblRegion_Start = new System.Windows.Forms.Label();
			this.cbRegionStart = new System.Windows.Forms.ComboBox();
			this.lblStreet_Start = new System.Windows.Forms.Label();
			this.cbStreetStart = new System.Windows.Forms.ComboBox();
			this.lblCity_Start = new System.Windows.Forms.Label();
			this.cbCityStart = new System.Windows.Forms.ComboBox();
			this.lblLongitude_Start = new System.Windows.Forms.Label();
			this.cbLongitudeStart = new System.Windows.Forms.ComboBox();
			this.lblLatitude_Start = new System.Windows.Forms.Label();
			this.cbLatitudeStart = new System.Windows.Forms.ComboBox();
			this.lblPin_Start = new System.Windows.Forms.Label();
			this.cbPinStart = new System.Windows.Forms.ComboBox();
			this.grpEnd = new System.Windows.Forms.GroupBox();
			this.lblPostcode_End = new System.Windows.Forms.Label();
			this.cbPostcodeEnd = new System.Windows.Forms.ComboBox();
			this.lblCountry_End = new System.Windows.Forms.Label();
			this.cbCountryEnd = new System.Windows.Forms.ComboBox();
			this.lblOtherCity_End = new System.Windows.Forms.Label();
			this.cbOtherCityEnd = new System.Windows.Forms.ComboBox();
			this.lblRegion_End = new System.Windows.Forms.Label();
			this.cbRegionEnd = new System.Windows.Forms.ComboBox();
			this.lblStreet_End = new System.Windows.Forms.Label();
			this.cbStreetEnd = new System.Windows.Forms.ComboBox();
			this.lblCity_End = new System.Windows.Forms.Label();
			this.cbCityEnd = new System.Windows.Forms.ComboBox();
			this.lblLongitude_End = new System.Windows.Forms.Label();
			this.cbLongitudeEnd = new System.Windows.Forms.ComboBox();
			this.lblLatitude_End = new System.Windows.Forms.Label();
			this.cbLatitudeEnd = new System.Windows.Forms.ComboBox();
			this.lblPin_End = new System.Windows.Forms.Label();
			this.cbPinEnd = new System.Windows.Forms.ComboBox();
			this.chFixedCountry = new System.Windows.Forms.CheckBox();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.lblPrimaryKey = new System.Windows.Forms.Label();
			this.cbPrimaryKey = new System.Windows.Forms.ComboBox();
			this.grpStart.SuspendLayout();
			this.grpEnd.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(157, 366);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 17;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Location = new System.Drawing.Point(334, 366);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonHelp.TabIndex = 18;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(294, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "Select the data fields that specify the start and end locations.";
			// 
			// grpStart
			// 
			this.grpStart.Controls.Add(this.lblPostcode_Start);
			this.grpStart.Controls.Add(this.cbPostcodeStart);
			this.grpStart.Controls.Add(this.lblCountry_Start);
			this.grpStart.Controls.Add(this.cbCountryStart);
			this.grpStart.Controls.Add(this.lblOtherCity_Start);
			this.grpStart.Controls.Add(this.cbOtherCityStart);
			this.grpStart.Controls.Add(this.lblRegion_Start);
			this.grpStart.Controls.Add(this.cbRegionStart);
			this.grpStart.Controls.Add(this.lblStreet_Start);
			this.grpStart.Controls.Add(this.cbStreetStart);
			this.grpStart.Controls.Add(this.lblCity_Start);
			this.grpStart.Controls.Add(this.cbCityStart);
			this.grpStart.Controls.Add(this.lblLongitude_Start);
			this.grpStart.Controls.Add(this.cbLongitudeStart);
			this.grpStart.Controls.Add(this.lblLatitude_Start);
			this.grpStart.Controls.Add(this.cbLatitudeStart);
			this.grpStart.Controls.Add(this.lblPin_Start);
			this.grpStart.Controls.Add(this.cbPinStart);
			this.grpStart.Location = new System.Drawing.Point(14, 46);
			this.grpStart.Name = "grpStart";
			this.grpStart.Size = new System.Drawing.Size(238, 261);
			this.grpStart.TabIndex = 1;
			this.grpStart.TabStop = false;
			this.grpStart.Text = "Start Locations";
			// 
			// lblPostcode_Start
			// 
			this.lblPostcode_Start.Location = new System.Drawing.Point(9, 177);
			this.lblPostcode_Start.Name = "lblPostcode_Start";
			this.lblPostcode_Start.Size = new System.Drawing.Size(68, 37);
			this.lblPostcode_Start.TabIndex = 29;
			this.lblPostcode_Start.Text = "Postcode:  (Zipcode)";
			// 
			// cbPostcodeStart
			// 
			this.cbPostcodeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPostcodeStart.FormattingEnabled = true;
			this.cbPostcodeStart.Location = new System.Drawing.Point(93, 174);
			this.cbPostcodeStart.Name = "cbPostcodeStart";
			this.cbPostcodeStart.Size = new System.Drawing.Size(120, 21);
			this.cbPostcodeStart.TabIndex = 6;
			this.cbPostcodeStart.SelectedIndexChanged += new System.EventHandler(this.cbPostcodeStart_SelectedIndexChanged);
			// 
			// lblCountry_Start
			// 
			this.lblCountry_Start.AutoSize = true;
			this.lblCountry_Start.Location = new System.Drawing.Point(9, 218);
			this.lblCountry_Start.Name = "lblCountry_Start";
			this.lblCountry_Start.Size = new System.Drawing.Size(46, 13);
			this.lblCountry_Start.TabIndex = 27;
			this.lblCountry_Start.Text = "Country:";
			// 
			// cbCountryStart
			// 
			this.cbCountryStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCountryStart.FormattingEnabled = true;
			this.cbCountryStart.Location = new System.Drawing.Point(93, 215);
			this.cbCountryStart.Name = "cbCountryStart";
			this.cbCountryStart.Size = new System.Drawing.Size(120, 21);
			this.cbCountryStart.TabIndex = 7;
			this.cbCountryStart.SelectedIndexChanged += new System.EventHandler(this.cbCountryStart_SelectedIndexChanged);
			// 
			// lblOtherCity_Start
			// 
			this.lblOtherCity_Start.Location = new System.Drawing.Point(9, 103);
			this.lblOtherCity_Start.Name = "lblOtherCity_Start";
			this.lblOtherCity_Start.Size = new System.Drawing.Size(68, 27);
			this.lblOtherCity_Start.TabIndex = 25;
			this.lblOtherCity_Start.Text = "Other City:  (UK only)";
			// 
			// cbOtherCityStart
			// 
			this.cbOtherCityStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOtherCityStart.FormattingEnabled = true;
			this.cbOtherCityStart.Location = new System.Drawing.Point(93, 100);
			this.cbOtherCityStart.Name = "cbOtherCityStart";
			this.cbOtherCityStart.Size = new System.Drawing.Size(120, 21);
			this.cbOtherCityStart.TabIndex = 4;
			this.cbOtherCityStart.SelectedIndexChanged += new System.EventHandler(this.cbOtherCityStart_SelectedIndexChanged);
			// 
			// lblRegion_Start
			// 
			this.lblRegion_Start.AutoSize = true;
			this.lblRegion_Start.Location = new System.Drawing.Point(9, 140);
			this.lblRegion_Start.Name = "lblRegion_Start";
			this.lblRegion_Start.Size = new System.Drawing.Size(44, 13);
			this.lblRegion_Start.TabIndex = 23;
			this.lblRegion_Start.Text = "Region:";
			// 
			// cbRegionStart
			// 
			this.cbRegionStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegionStart.FormattingEnabled = true;
			this.cbRegionStart.Location = new System.Drawing.Point(93, 137);
			this.cbRegionStart.Name = "cbRegionStart";
			this.cbRegionStart.Size = new System.Drawing.Size(120, 21);
			this.cbRegionStart.TabIndex = 5;
			this.cbRegionStart.SelectedIndexChanged += new System.EventHandler(this.cbRegionStart_SelectedIndexChanged);
			// 
			// lblStreet_Start
			// 
			this.lblStreet_Start.AutoSize = true;
			this.lblStreet_Start.Location = new System.Drawing.Point(9, 29);
			this.lblStreet_Start.Name = "lblStreet_Start";
			this.lblStreet_Start.Size = new System.Drawing.Size(38, 13);
			this.lblStreet_Start.TabIndex = 21;
			this.lblStreet_Start.Text = "Street:";
			// 
			// cbStreetStart
			// 
			this.cbStreetStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStreetStart.FormattingEnabled = true;
			this.cbStreetStart.Location = new System.Drawing.Point(93, 26);
			this.cbStreetStart.Name = "cbStreetStart";
			this.cbStreetStart.Size = new System.Drawing.Size(120, 21);
			this.cbStreetStart.TabIndex = 2;
			this.cbStreetStart.SelectedIndexChanged += new System.EventHandler(this.cbStreetStart_SelectedIndexChanged);
			// 
			// lblCity_Start
			// 
			this.lblCity_Start.AutoSize = true;
			this.lblCity_Start.Location = new System.Drawing.Point(9, 66);
			this.lblCity_Start.Name = "lblCity_Start";
			this.lblCity_Start.Size = new System.Drawing.Size(27, 13);
			this.lblCity_Start.TabIndex = 19;
			this.lblCity_Start.Text = "City:";
			// 
			// cbCityStart
			// 
			this.cbCityStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCityStart.FormattingEnabled = true;
			this.cbCityStart.Location = new System.Drawing.Point(93, 63);
			this.cbCityStart.Name = "cbCityStart";
			this.cbCityStart.Size = new System.Drawing.Size(120, 21);
			this.cbCityStart.TabIndex = 3;
			this.cbCityStart.SelectedIndexChanged += new System.EventHandler(this.cbCityStart_SelectedIndexChanged);
			// 
			// lblLongitude_Start
			// 
			this.lblLongitude_Start.AutoSize = true;
			this.lblLongitude_Start.Location = new System.Drawing.Point(9, 29);
			this.lblLongitude_Start.Name = "lblLongitude_Start";
			this.lblLongitude_Start.Size = new System.Drawing.Size(57, 13);
			this.lblLongitude_Start.TabIndex = 17;
			this.lblLongitude_Start.Text = "Longitude:";
			// 
			// cbLongitudeStart
			// 
			this.cbLongitudeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLongitudeStart.FormattingEnabled = true;
			this.cbLongitudeStart.Location = new System.Drawing.Point(93, 26);
			this.cbLongitudeStart.Name = "cbLongitudeStart";
			this.cbLongitudeStart.Size = new System.Drawing.Size(120, 21);
			this.cbLongitudeStart.TabIndex = 18;
			this.cbLongitudeStart.SelectedIndexChanged += new System.EventHandler(this.cbLongitudeStart_SelectedIndexChanged);
			// 
			// lblLatitude_Start
			// 
			this.lblLatitude_Start.AutoSize = true;
			this.lblLatitude_Start.Location = new System.Drawing.Point(9, 66);
			this.lblLatitude_Start.Name = "lblLatitude_Start";
			this.lblLatitude_Start.Size = new System.Drawing.Size(48, 13);
			this.lblLatitude_Start.TabIndex = 15;
			this.lblLatitude_Start.Text = "Latitude:";
			// 
			// cbLatitudeStart
			// 
			this.cbLatitudeStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLatitudeStart.FormattingEnabled = true;
			this.cbLatitudeStart.Location = new System.Drawing.Point(93, 63);
			this.cbLatitudeStart.Name = "cbLatitudeStart";
			this.cbLatitudeStart.Size = new System.Drawing.Size(120, 21);
			this.cbLatitudeStart.TabIndex = 16;
			this.cbLatitudeStart.SelectedIndexChanged += new System.EventHandler(this.cbLatitudeStart_SelectedIndexChanged);
			// 
			// lblPin_Start
			// 
			this.lblPin_Start.AutoSize = true;
			this.lblPin_Start.Location = new System.Drawing.Point(9, 29);
			this.lblPin_Start.Name = "lblPin_Start";
			this.lblPin_Start.Size = new System.Drawing.Size(79, 13);
			this.lblPin_Start.TabIndex = 13;
			this.lblPin_Start.Text = "Pushpin Name:";
			// 
			// cbPinStart
			// 
			this.cbPinStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPinStart.FormattingEnabled = true;
			this.cbPinStart.Location = new System.Drawing.Point(93, 26);
			this.cbPinStart.Name = "cbPinStart";
			this.cbPinStart.Size = new System.Drawing.Size(120, 21);
			this.cbPinStart.TabIndex = 14;
			this.cbPinStart.SelectedIndexChanged += new System.EventHandler(this.cbPinStart_SelectedIndexChanged);
			// 
			// grpEnd
			// 
			this.grpEnd.Controls.Add(this.lblPostcode_End);
			this.grpEnd.Controls.Add(this.cbPostcodeEnd);
			this.grpEnd.Controls.Add(this.lblCountry_End);
			this.grpEnd.Controls.Add(this.cbCountryEnd);
			this.grpEnd.Controls.Add(this.lblOtherCity_End);
			this.grpEnd.Controls.Add(this.cbOtherCityEnd);
			this.grpEnd.Controls.Add(this.lblRegion_End);
			this.grpEnd.Controls.Add(this.cbRegionEnd);
			this.grpEnd.Controls.Add(this.lblStreet_End);
			this.grpEnd.Controls.Add(this.cbStreetEnd);
			this.grpEnd.Controls.Add(this.lblCity_End);
			this.grpEnd.Controls.Add(this.cbCityEnd);
			this.grpEnd.Controls.Add(this.lblLongitude_End);
			this.grpEnd.Controls.Add(this.cbLongitudeEnd);
			this.grpEnd.Controls.Add(this.lblLatitude_End);
			this.grpEnd.Controls.Add(this.cbLatitudeEnd);
			this.grpEnd.Controls.Add(this.lblPin_End);
			this.grpEnd.Controls.Add(this.cbPinEnd);
			this.grpEnd.Location = new System.Drawing.Point(314, 46);
			this.grpEnd.Name = "grpEnd";
			this.grpEnd.Size = new System.Drawing.Size(241, 261);
			this.grpEnd.TabIndex = 8;
			this.grpEnd.TabStop = false;
			this.grpEnd.Text = "End Locations";
			// 
			// lblPostcode_End
			// 
			this.lblPostcode_End.Location = new System.Drawing.Point(17, 177);
			this.lblPostcode_End.Name = "lblPostcode_End";
			this.lblPostcode_End.Size = new System.Drawing.Size(68, 37);
			this.lblPostcode_End.TabIndex = 41;
			this.lblPostcode_End.Text = "Postcode:  (Zipcode)";
			// 
			// cbPostcodeEnd
			// 
			this.cbPostcodeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPostcodeEnd.FormattingEnabled = true;
			this.cbPostcodeEnd.Location = new System.Drawing.Point(101, 174);
			this.cbPostcodeEnd.Name = "cbPostcodeEnd";
			this.cbPostcodeEnd.Size = new System.Drawing.Size(120, 21);
			this.cbPostcodeEnd.TabIndex = 13;
			this.cbPostcodeEnd.SelectedIndexChanged += new System.EventHandler(this.cbPostcodeEnd_SelectedIndexChanged);
			// 
			// lblCountry_End
			// 
			this.lblCountry_End.AutoSize = true;
			this.lblCountry_End.Location = new System.Drawing.Point(17, 218);
			this.lblCountry_End.Name = "lblCountry_End";
			this.lblCountry_End.Size = new System.Drawing.Size(46, 13);
			this.lblCountry_End.TabIndex = 39;
			this.lblCountry_End.Text = "Country:";
			// 
			// cbCountryEnd
			// 
			this.cbCountryEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCountryEnd.FormattingEnabled = true;
			this.cbCountryEnd.Location = new System.Drawing.Point(101, 215);
			this.cbCountryEnd.Name = "cbCountryEnd";
			this.cbCountryEnd.Size = new System.Drawing.Size(120, 21);
			this.cbCountryEnd.TabIndex = 14;
			this.cbCountryEnd.SelectedIndexChanged += new System.EventHandler(this.cbCountryEnd_SelectedIndexChanged);
			// 
			// lblOtherCity_End
			// 
			this.lblOtherCity_End.Location = new System.Drawing.Point(17, 103);
			this.lblOtherCity_End.Name = "lblOtherCity_End";
			this.lblOtherCity_End.Size = new System.Drawing.Size(57, 30);
			this.lblOtherCity_End.TabIndex = 37;
			this.lblOtherCity_End.Text = "Other City:  (UK only)";
			// 
			// cbOtherCityEnd
			// 
			this.cbOtherCityEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOtherCityEnd.FormattingEnabled = true;
			this.cbOtherCityEnd.Location = new System.Drawing.Point(101, 100);
			this.cbOtherCityEnd.Name = "cbOtherCityEnd";
			this.cbOtherCityEnd.Size = new System.Drawing.Size(120, 21);
			this.cbOtherCityEnd.TabIndex = 11;
			this.cbOtherCityEnd.SelectedIndexChanged += new System.EventHandler(this.cbOtherCityEnd_SelectedIndexChanged);
			// 
			// lblRegion_End
			// 
			this.lblRegion_End.AutoSize = true;
			this.lblRegion_End.Location = new System.Drawing.Point(17, 140);
			this.lblRegion_End.Name = "lblRegion_End";
			this.lblRegion_End.Size = new System.Drawing.Size(44, 13);
			this.lblRegion_End.TabIndex = 35;
			this.lblRegion_End.Text = "Region:";
			// 
			// cbRegionEnd
			// 
			this.cbRegionEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegionEnd.FormattingEnabled = true;
			this.cbRegionEnd.Location = new System.Drawing.Point(101, 137);
			this.cbRegionEnd.Name = "cbRegionEnd";
			this.cbRegionEnd.Size = new System.Drawing.Size(120, 21);
			this.cbRegionEnd.TabIndex = 12;
			this.cbRegionEnd.SelectedIndexChanged += new System.EventHandler(this.cbRegionEnd_SelectedIndexChanged);
			// 
			// lblStreet_End
			// 
			this.lblStreet_End.AutoSize = true;
			this.lblStreet_End.Location = new System.Drawing.Point(17, 29);
			this.lblStreet_End.Name = "lblStreet_End";
			this.lblStreet_End.Size = new System.Drawing.Size(38, 13);
			this.lblStreet_End.TabIndex = 33;
			this.lblStreet_End.Text = "Street:";
			// 
			// cbStreetEnd
			// 
			this.cbStreetEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStreetEnd.FormattingEnabled = true;
			this.cbStreetEnd.Location = new System.Drawing.Point(101, 26);
			this.cbStreetEnd.Name = "cbStreetEnd";
			this.cbStreetEnd.Size = new System.Drawing.Size(120, 21);
			this.cbStreetEnd.TabIndex = 9;
			this.cbStreetEnd.SelectedIndexChanged += new System.EventHandler(this.cbStreetEnd_SelectedIndexChanged);
			// 
			// lblCity_End
			// 
			this.lblCity_End.AutoSize = true;
			this.lblCity_End.Location = new System.Drawing.Point(17, 66);
			this.lblCity_End.Name = "lblCity_End";
			this.lblCity_End.Size = new System.Drawing.Size(27, 13);
			this.lblCity_End.TabIndex = 31;
			this.lblCity_End.Text = "City:";
			// 
			// cbCityEnd
			// 
			this.cbCityEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCityEnd.FormattingEnabled = true;
			this.cbCityEnd.Location = new System.Drawing.Point(101, 63);
			this.cbCityEnd.Name = "cbCityEnd";
			this.cbCityEnd.Size = new System.Drawing.Size(120, 21);
			this.cbCityEnd.TabIndex = 10;
			this.cbCityEnd.SelectedIndexChanged += new System.EventHandler(this.cbCityEnd_SelectedIndexChanged);
			// 
			// lblLongitude_End
			// 
			this.lblLongitude_End.AutoSize = true;
			this.lblLongitude_End.Location = new System.Drawing.Point(17, 29);
			this.lblLongitude_End.Name = "lblLongitude_End";
			this.lblLongitude_End.Size = new System.Drawing.Size(57, 13);
			this.lblLongitude_End.TabIndex = 21;
			this.lblLongitude_End.Text = "Longitude:";
			// 
			// cbLongitudeEnd
			// 
			this.cbLongitudeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLongitudeEnd.FormattingEnabled = true;
			this.cbLongitudeEnd.Location = new System.Drawing.Point(101, 26);
			this.cbLongitudeEnd.Name = "cbLongitudeEnd";
			this.cbLongitudeEnd.Size = new System.Drawing.Size(120, 21);
			this.cbLongitudeEnd.TabIndex = 22;
			this.cbLongitudeEnd.SelectedIndexChanged += new System.EventHandler(this.cbLongitudeEnd_SelectedIndexChanged);
			// 
			// lblLatitude_End
			// 
			this.lblLatitude_End.AutoSize = true;
			this.lblLatitude_End.Location = new System.Drawing.Point(17, 66);
			this.lblLatitude_End.Name = "lblLatitude_End";
			this.lblLatitude_End.Size = new System.Drawing.Size(48, 13);
			this.lblLatitude_End.TabIndex = 19;
			this.lblLatitude_End.Text = "Latitude:";
			// 
			// cbLatitudeEnd
			// 
			this.cbLatitudeEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLatitudeEnd.FormattingEnabled = true;
			this.cbLatitudeEnd.Location = new System.Drawing.Point(101, 63);
			this.cbLatitudeEnd.Name = "cbLatitudeEnd";
			this.cbLatitudeEnd.Size = new System.Drawing.Size(120, 21);
			this.cbLatitudeEnd.TabIndex = 20;
			this.cbLatitudeEnd.SelectedIndexChanged += new System.EventHandler(this.cbLatitudeEnd_SelectedIndexChanged);
			// 
			// lblPin_End
			// 
			this.lblPin_End.AutoSize = true;
			this.lblPin_End.Location = new System.Drawing.Point(17, 29);
			this.lblPin_End.Name = "lblPin_End";
			this.lblPin_End.Size = new System.Drawing.Size(79, 13);
			this.lblPin_End.TabIndex = 14;
			this.lblPin_End.Text = "Pushpin Name:";
			// 
			// cbPinEnd
			// 
			this.cbPinEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPinEnd.FormattingEnabled = true;
			this.cbPinEnd.Location = new System.Drawing.Point(101, 26);
			this.cbPinEnd.Name = "cbPinEnd";
			this.cbPinEnd.Size = new System.Drawing.Size(120, 21);
			this.cbPinEnd.TabIndex = 15;
			this.cbPinEnd.SelectedIndexChanged += new System.EventHandler(this.cbPinEnd_SelectedIndexChanged);
			// 
			// chFixedCountry
			// 
			this.chFixedCountry.AutoSize = true;
			this.chFixedCountry.Location = new System.Drawing.Point(13, 328);
			this.chFixedCountry.Name = "chFixedCountry";
			this.chFixedCountry.Size = new System.Drawing.Size(120, 17);
			this.chFixedCountry.TabIndex = 15;
			this.chFixedCountry.Text = "Override Country to:";
			this.chFixedCountry.UseVisualStyleBackColor = true;
			this.chFixedCountry.CheckedChanged += new System.EventHandler(this.chFixedCountry_CheckedChanged);
			// 
			// cbCountry
			// 
			this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCountry.FormattingEnabled = true;
			this.cbCountry.Items.AddRange(new object[] {
            "Austria",
            "Belgium",
            "Canada",
            "Denmark",
            "finland",
            "France",
            "Germany",
            "Italy",
            "Luxembourg",
            "Netherlands",
            "Norway",
            "Portugal",
            "Spain",
            "Sweden",
            "Switzerland",
            "United Kingdom",
            "United States"});
			this.cbCountry.Location = new System.Drawing.Point(139, 326);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(202, 21);
			this.cbCountry.TabIndex = 16;
			this.cbCountry.SelectedIndexChanged += new System.EventHandler(this.cbCountry_SelectedIndexChanged);
			// 
			// lblPrimaryKey
			// 
			this.lblPrimaryKey.AutoSize = true;
			this.lblPrimaryKey.Location = new System.Drawing.Point(351, 15);
			this.lblPrimaryKey.Name = "lblPrimaryKey";
			this.lblPrimaryKey.Size = new System.Drawing.Size(65, 13);
			this.lblPrimaryKey.TabIndex = 21;
			this.lblPrimaryKey.Text = "Primary Key:";
			// 
			// cbPrimaryKey
			// 
			this.cbPrimaryKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrimaryKey.FormattingEnabled = true;
			this.cbPrimaryKey.Location = new System.Drawing.Point(435, 12);
			this.cbPrimaryKey.Name = "cbPrimaryKey";
			this.cbPrimaryKey.Size = new System.Drawing.Size(120, 21);
			this.cbPrimaryKey.TabIndex = 0;
			this.cbPrimaryKey.SelectedIndexChanged += new System.EventHandler(this.cbPrimaryKey_SelectedIndexChanged);
			// 
			// InputLocationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(576, 405);
			this.ControlBox = false;
			this.Controls.Add(this.lblPrimaryKey);
			this.Controls.Add(this.cbPrimaryKey);
			this.Controls.Add(this.cbCountry);
			this.Controls.Add(this.chFixedCountry);
			this.Controls.Add(this.grpEnd);
			this.Controls.Add(this.grpStart);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputLocationForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Input Locations";
			this.grpStart.ResumeLayout(false);
			this.grpStart.PerformLayout();
			this.grpEnd.ResumeLayout(false);
			this.grpEnd.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
