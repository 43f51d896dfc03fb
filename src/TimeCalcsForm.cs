/*
 * Shows a ParameterModel's overnight-stay and rest-stop flags in check boxes and its rest interval
 * and rest length in spin boxes, pushing every change back into the model as it happens. The
 * constructor converts the model's day values to display units by multiplying by GeoTimeConstants,
 * and the ValueChanged handlers divide by the same constants, so the two conversions undo each
 * other.
 */
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Dialog that edits the overnight stay and rest stop settings of the ParameterModel. The rest
	/// interval is shown in hours and the rest length in minutes; the model keeps both in days.
	/// </summary>
	internal class TimeCalcsForm : Form
	{
		ParameterModel myPM;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.CheckBox checkBoxOvernight;
		private System.Windows.Forms.CheckBox checkBoxRestStops;
		private System.Windows.Forms.Label lblRestInterval;
		private System.Windows.Forms.NumericUpDown numericUpDownRestInterval;
		private System.Windows.Forms.Label lblHours;
		private System.Windows.Forms.Label lblRestLength;
		private System.Windows.Forms.NumericUpDown numericUpDownRestLength;
		private System.Windows.Forms.Label lblMinutes;

		internal TimeCalcsForm(ParameterModel pm)
		{
			this.InitializeComponent();
			this.myPM = pm;
			this.checkBoxOvernight.Checked = this.myPM.OvernightStays;
			this.checkBoxRestStops.Checked = this.myPM.RestStops;
			// These run after myPM is set, since a change from a designer default raises the
			// matching event and its handler writes to the model. The converted interval must fall
			// within 0.25 to 24 hours and the length within 1 to 1440 minutes, the controls'
			// ranges, or the assignment throws.
			this.numericUpDownRestInterval.Value = (decimal)(this.myPM.RestStopInterval_Day * GeoTimeConstants.geoOneHour);
			this.numericUpDownRestLength.Value = (decimal)(this.myPM.RestStopLength_Day * GeoTimeConstants.geoOneMinute);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void checkBoxOvernight_CheckedChanged(object sender, System.EventArgs e)
		{
			this.myPM.OvernightStays = this.checkBoxOvernight.Checked;
		}

		private void checkBoxRestStops_CheckedChanged(object sender, System.EventArgs e)
		{
			this.myPM.RestStops = this.checkBoxRestStops.Checked;
		}

		private void numericUpDownRestInterval_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.RestStopInterval_Day = (double)this.numericUpDownRestInterval.Value / GeoTimeConstants.geoOneHour;
		}

		private void numericUpDownRestLength_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.RestStopLength_Day = (double)this.numericUpDownRestLength.Value / GeoTimeConstants.geoOneMinute;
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
			this.checkBoxOvernight = new System.Windows.Forms.CheckBox();
			this.checkBoxRestStops = new System.Windows.Forms.CheckBox();
			this.lblRestInterval = new System.Windows.Forms.Label();
			this.numericUpDownRestInterval = new System.Windows.Forms.NumericUpDown();
			this.lblHours = new System.Windows.Forms.Label();
			this.lblRestLength = new System.Windows.Forms.Label();
			this.numericUpDownRestLength = new System.Windows.Forms.NumericUpDown();
			this.lblMinutes = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestLength)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxOvernight
			// 
			this.checkBoxOvernight.AutoSize = true;
			this.checkBoxOvernight.Location = new System.Drawing.Point(12, 12);
			this.checkBoxOvernight.Name = "checkBoxOvernight";
			this.checkBoxOvernight.Size = new System.Drawing.Size(209, 17);
			this.checkBoxOvernight.TabIndex = 0;
			this.checkBoxOvernight.Text = "Include overnight stays and rest stops";
			this.checkBoxOvernight.UseVisualStyleBackColor = true;
			this.checkBoxOvernight.CheckedChanged += new System.EventHandler(this.checkBoxOvernight_CheckedChanged);
			// 
			// checkBoxRestStops
			// 
			this.checkBoxRestStops.AutoSize = true;
			this.checkBoxRestStops.Location = new System.Drawing.Point(28, 36);
			this.checkBoxRestStops.Name = "checkBoxRestStops";
			this.checkBoxRestStops.Size = new System.Drawing.Size(96, 17);
			this.checkBoxRestStops.TabIndex = 1;
			this.checkBoxRestStops.Text = "Take rest stops";
			this.checkBoxRestStops.UseVisualStyleBackColor = true;
			this.checkBoxRestStops.CheckedChanged += new System.EventHandler(this.checkBoxRestStops_CheckedChanged);
			// 
			// lblRestInterval
			// 
			this.lblRestInterval.AutoSize = true;
			this.lblRestInterval.Location = new System.Drawing.Point(28, 65);
			this.lblRestInterval.Name = "lblRestInterval";
			this.lblRestInterval.Size = new System.Drawing.Size(104, 13);
			this.lblRestInterval.TabIndex = 10;
			this.lblRestInterval.Text = "Time between rests:";
			// 
			// numericUpDownRestInterval
			// 
			this.numericUpDownRestInterval.DecimalPlaces = 2;
			this.numericUpDownRestInterval.Increment = new decimal(new int[] {25, 0, 0, 131072});
			this.numericUpDownRestInterval.Location = new System.Drawing.Point(160, 62);
			this.numericUpDownRestInterval.Maximum = new decimal(new int[] {24, 0, 0, 0});
			this.numericUpDownRestInterval.Minimum = new decimal(new int[] {25, 0, 0, 131072});
			this.numericUpDownRestInterval.Name = "numericUpDownRestInterval";
			this.numericUpDownRestInterval.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownRestInterval.TabIndex = 2;
			this.numericUpDownRestInterval.Value = new decimal(new int[] {25, 0, 0, 131072});
			this.numericUpDownRestInterval.ValueChanged += new System.EventHandler(this.numericUpDownRestInterval_ValueChanged);
			// 
			// lblHours
			// 
			this.lblHours.AutoSize = true;
			this.lblHours.Location = new System.Drawing.Point(226, 65);
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size(33, 13);
			this.lblHours.TabIndex = 11;
			this.lblHours.Text = "hours";
			// 
			// lblRestLength
			// 
			this.lblRestLength.AutoSize = true;
			this.lblRestLength.Location = new System.Drawing.Point(28, 91);
			this.lblRestLength.Name = "lblRestLength";
			this.lblRestLength.Size = new System.Drawing.Size(65, 13);
			this.lblRestLength.TabIndex = 12;
			this.lblRestLength.Text = "Rest length:";
			// 
			// numericUpDownRestLength
			// 
			this.numericUpDownRestLength.Increment = new decimal(new int[] {5, 0, 0, 0});
			this.numericUpDownRestLength.Location = new System.Drawing.Point(160, 88);
			this.numericUpDownRestLength.Maximum = new decimal(new int[] {1440, 0, 0, 0});
			this.numericUpDownRestLength.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownRestLength.Name = "numericUpDownRestLength";
			this.numericUpDownRestLength.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownRestLength.TabIndex = 3;
			this.numericUpDownRestLength.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownRestLength.ValueChanged += new System.EventHandler(this.numericUpDownRestLength_ValueChanged);
			// 
			// lblMinutes
			// 
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(226, 91);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(43, 13);
			this.lblMinutes.TabIndex = 13;
			this.lblMinutes.Text = "minutes";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(107, 124);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// TimeCalcsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(289, 159);
			this.ControlBox = false;
			this.Controls.Add(this.checkBoxOvernight);
			this.Controls.Add(this.checkBoxRestStops);
			this.Controls.Add(this.lblRestInterval);
			this.Controls.Add(this.numericUpDownRestInterval);
			this.Controls.Add(this.lblHours);
			this.Controls.Add(this.lblRestLength);
			this.Controls.Add(this.numericUpDownRestLength);
			this.Controls.Add(this.lblMinutes);
			this.Controls.Add(this.buttonOK);
			this.Name = "TimeCalcsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Time Calculations";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRestLength)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
