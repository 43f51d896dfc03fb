/*
 * Edits a ParameterModel's driving cost and its unit, the fuel consumption unit, and the city and
 * highway consumption. The constructor loads the model into the controls, and each control's
 * change handler writes straight back to the model. Edits therefore take effect at once, and the
 * dialog offers no way to cancel them.
 */
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Dialog that edits the driving cost and fuel consumption settings of the ParameterModel.
	/// </summary>
	internal class DrivingCostsForm : Form
	{
		ParameterModel myPM;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblCost;
		private System.Windows.Forms.NumericUpDown numericUpDownCost;
		private System.Windows.Forms.ComboBox comboBoxCostUnits;
		private System.Windows.Forms.Label lblFuelUnits;
		private System.Windows.Forms.ComboBox comboBoxFuelUnits;
		private System.Windows.Forms.Label lblFuelCity;
		private System.Windows.Forms.NumericUpDown numericUpDownFuelCity;
		private System.Windows.Forms.Label lblFuelHighway;
		private System.Windows.Forms.NumericUpDown numericUpDownFuelHighway;

		internal DrivingCostsForm(ParameterModel pm)
		{
			this.InitializeComponent();
			this.myPM = pm;
			// Setting Value throws if the model value lies outside the box's range: 0 to 10000 for
			// cost and 0.1 to 1000 for consumption. The handlers are already attached, so each
			// load that changes a value also writes it back to the model.
			this.numericUpDownCost.Value = (decimal)this.myPM.DrivingCost;
			this.comboBoxCostUnits.SelectedIndex = (int)this.myPM.DrivingCostUnits;
			// The fuel unit list matches enum values from 1 upward, so the index is the value
			// minus 1; for example, value 3 selects index 2, "mpg (US)".
			this.comboBoxFuelUnits.SelectedIndex = (int)this.myPM.FuelConsumptionUnits - 1;
			this.numericUpDownFuelCity.Value = (decimal)this.myPM.FuelConsumptionCity;
			this.numericUpDownFuelHighway.Value = (decimal)this.myPM.FuelConsumptionHighway;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void numericUpDownCost_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.DrivingCost = (double)this.numericUpDownCost.Value;
		}

		private void comboBoxCostUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.myPM.DrivingCostUnits = (DrivingCostUnitsEnum)this.comboBoxCostUnits.SelectedIndex;
		}

		private void comboBoxFuelUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Adds the 1 back, reversing the constructor's mapping from enum value to list index.
			this.myPM.FuelConsumptionUnits = (FuelConsumptionUnitsEnum)(this.comboBoxFuelUnits.SelectedIndex + 1);
		}

		private void numericUpDownFuelCity_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.FuelConsumptionCity = (double)this.numericUpDownFuelCity.Value;
		}

		private void numericUpDownFuelHighway_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.FuelConsumptionHighway = (double)this.numericUpDownFuelHighway.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.lblCost = new System.Windows.Forms.Label();
			this.numericUpDownCost = new System.Windows.Forms.NumericUpDown();
			this.comboBoxCostUnits = new System.Windows.Forms.ComboBox();
			this.lblFuelUnits = new System.Windows.Forms.Label();
			this.comboBoxFuelUnits = new System.Windows.Forms.ComboBox();
			this.lblFuelCity = new System.Windows.Forms.Label();
			this.numericUpDownFuelCity = new System.Windows.Forms.NumericUpDown();
			this.lblFuelHighway = new System.Windows.Forms.Label();
			this.numericUpDownFuelHighway = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFuelCity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFuelHighway)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCost
			// 
			this.lblCost.AutoSize = true;
			this.lblCost.Location = new System.Drawing.Point(12, 15);
			this.lblCost.Name = "lblCost";
			this.lblCost.Size = new System.Drawing.Size(68, 13);
			this.lblCost.TabIndex = 10;
			this.lblCost.Text = "Driving cost:";
			// 
			// numericUpDownCost
			// 
			this.numericUpDownCost.DecimalPlaces = 2;
			this.numericUpDownCost.Increment = new decimal(new int[] {1, 0, 0, 131072});
			this.numericUpDownCost.Location = new System.Drawing.Point(150, 12);
			this.numericUpDownCost.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			this.numericUpDownCost.Name = "numericUpDownCost";
			this.numericUpDownCost.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownCost.TabIndex = 0;
			this.numericUpDownCost.ValueChanged += new System.EventHandler(this.numericUpDownCost_ValueChanged);
			// 
			// comboBoxCostUnits
			// 
			this.comboBoxCostUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCostUnits.FormattingEnabled = true;
			this.comboBoxCostUnits.Items.AddRange(new object[] {
            "per distance",
            "per litre",
            "per US gallon",
            "per UK gallon"});
			this.comboBoxCostUnits.Location = new System.Drawing.Point(226, 12);
			this.comboBoxCostUnits.Name = "comboBoxCostUnits";
			this.comboBoxCostUnits.Size = new System.Drawing.Size(110, 21);
			this.comboBoxCostUnits.TabIndex = 1;
			this.comboBoxCostUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxCostUnits_SelectedIndexChanged);
			// 
			// lblFuelUnits
			// 
			this.lblFuelUnits.AutoSize = true;
			this.lblFuelUnits.Location = new System.Drawing.Point(12, 43);
			this.lblFuelUnits.Name = "lblFuelUnits";
			this.lblFuelUnits.Size = new System.Drawing.Size(124, 13);
			this.lblFuelUnits.TabIndex = 11;
			this.lblFuelUnits.Text = "Fuel consumption units:";
			// 
			// comboBoxFuelUnits
			// 
			this.comboBoxFuelUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFuelUnits.FormattingEnabled = true;
			this.comboBoxFuelUnits.Items.AddRange(new object[] {
            "l/100 km",
            "l/10 km",
            "mpg (US)",
            "mpg (UK)"});
			this.comboBoxFuelUnits.Location = new System.Drawing.Point(150, 40);
			this.comboBoxFuelUnits.Name = "comboBoxFuelUnits";
			this.comboBoxFuelUnits.Size = new System.Drawing.Size(110, 21);
			this.comboBoxFuelUnits.TabIndex = 2;
			this.comboBoxFuelUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxFuelUnits_SelectedIndexChanged);
			// 
			// lblFuelCity
			// 
			this.lblFuelCity.AutoSize = true;
			this.lblFuelCity.Location = new System.Drawing.Point(12, 71);
			this.lblFuelCity.Name = "lblFuelCity";
			this.lblFuelCity.Size = new System.Drawing.Size(118, 13);
			this.lblFuelCity.TabIndex = 12;
			this.lblFuelCity.Text = "City fuel consumption:";
			// 
			// numericUpDownFuelCity
			// 
			this.numericUpDownFuelCity.DecimalPlaces = 1;
			this.numericUpDownFuelCity.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.numericUpDownFuelCity.Location = new System.Drawing.Point(150, 68);
			this.numericUpDownFuelCity.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.numericUpDownFuelCity.Minimum = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownFuelCity.Name = "numericUpDownFuelCity";
			this.numericUpDownFuelCity.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownFuelCity.TabIndex = 3;
			this.numericUpDownFuelCity.Value = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownFuelCity.ValueChanged += new System.EventHandler(this.numericUpDownFuelCity_ValueChanged);
			// 
			// lblFuelHighway
			// 
			this.lblFuelHighway.AutoSize = true;
			this.lblFuelHighway.Location = new System.Drawing.Point(12, 99);
			this.lblFuelHighway.Name = "lblFuelHighway";
			this.lblFuelHighway.Size = new System.Drawing.Size(137, 13);
			this.lblFuelHighway.TabIndex = 13;
			this.lblFuelHighway.Text = "Highway fuel consumption:";
			// 
			// numericUpDownFuelHighway
			// 
			this.numericUpDownFuelHighway.DecimalPlaces = 1;
			this.numericUpDownFuelHighway.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.numericUpDownFuelHighway.Location = new System.Drawing.Point(150, 96);
			this.numericUpDownFuelHighway.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.numericUpDownFuelHighway.Minimum = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownFuelHighway.Name = "numericUpDownFuelHighway";
			this.numericUpDownFuelHighway.Size = new System.Drawing.Size(70, 20);
			this.numericUpDownFuelHighway.TabIndex = 4;
			this.numericUpDownFuelHighway.Value = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownFuelHighway.ValueChanged += new System.EventHandler(this.numericUpDownFuelHighway_ValueChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(137, 132);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// DrivingCostsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(350, 167);
			this.ControlBox = false;
			this.Controls.Add(this.lblCost);
			this.Controls.Add(this.numericUpDownCost);
			this.Controls.Add(this.comboBoxCostUnits);
			this.Controls.Add(this.lblFuelUnits);
			this.Controls.Add(this.comboBoxFuelUnits);
			this.Controls.Add(this.lblFuelCity);
			this.Controls.Add(this.numericUpDownFuelCity);
			this.Controls.Add(this.lblFuelHighway);
			this.Controls.Add(this.numericUpDownFuelHighway);
			this.Controls.Add(this.buttonOK);
			this.Name = "DrivingCostsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Driving Costs";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFuelCity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFuelHighway)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
