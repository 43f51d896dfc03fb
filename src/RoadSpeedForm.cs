/*
 * Shows the five road speeds of a ParameterModel in spin boxes, labelled mph when the model uses
 * miles and km/h otherwise, and writes each change straight back to the model from the matching
 * ValueChanged handler. Because the model is edited live, closing the dialog commits nothing
 * further, and a change can't be undone from here.
 */
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Dialog that edits the road speeds of the ParameterModel, per hour in the current distance
	/// units.
	/// </summary>
	internal class RoadSpeedForm : Form
	{
		/// <summary>
		/// The model being edited; the handlers write into it, so the caller's object changes while
		/// the dialog is still open.
		/// </summary>
		ParameterModel myPM;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblInterstate;
		private System.Windows.Forms.NumericUpDown numericUpDownInterstate;
		private System.Windows.Forms.Label lblInterstateUnits;
		private System.Windows.Forms.Label lblLimited;
		private System.Windows.Forms.NumericUpDown numericUpDownLimited;
		private System.Windows.Forms.Label lblLimitedUnits;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.NumericUpDown numericUpDownOther;
		private System.Windows.Forms.Label lblOtherUnits;
		private System.Windows.Forms.Label lblArterial;
		private System.Windows.Forms.NumericUpDown numericUpDownArterial;
		private System.Windows.Forms.Label lblArterialUnits;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.NumericUpDown numericUpDownStreet;
		private System.Windows.Forms.Label lblStreetUnits;

		internal RoadSpeedForm(ParameterModel pm)
		{
			this.InitializeComponent();
			this.myPM = pm;
			string units = (this.myPM.DistanceUnits == DistanceUnitsEnum.geoMiles) ? "mph" : "km/h";
			this.lblInterstateUnits.Text = units;
			this.lblLimitedUnits.Text = units;
			this.lblOtherUnits.Text = units;
			this.lblArterialUnits.Text = units;
			this.lblStreetUnits.Text = units;
			// myPM must already be set here: assigning a Value different from the designer default
			// of 1 raises ValueChanged, whose handler writes back to myPM. Each speed must lie
			// within 1 to 200, the controls' range, or the assignment throws
			// ArgumentOutOfRangeException.
			this.numericUpDownInterstate.Value = (decimal)this.myPM.SpeedInterstate;
			this.numericUpDownLimited.Value = (decimal)this.myPM.SpeedLimited;
			this.numericUpDownOther.Value = (decimal)this.myPM.SpeedOther;
			this.numericUpDownArterial.Value = (decimal)this.myPM.SpeedArterial;
			this.numericUpDownStreet.Value = (decimal)this.myPM.SpeedStreet;
		}

		/// <summary>
		/// The button's DialogResult is OK, so a caller using ShowDialog gets OK; the form has no
		/// control box, so this button is the visible way to close it.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void numericUpDownInterstate_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.SpeedInterstate = (double)this.numericUpDownInterstate.Value;
		}

		private void numericUpDownLimited_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.SpeedLimited = (double)this.numericUpDownLimited.Value;
		}

		private void numericUpDownOther_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.SpeedOther = (double)this.numericUpDownOther.Value;
		}

		private void numericUpDownArterial_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.SpeedArterial = (double)this.numericUpDownArterial.Value;
		}

		private void numericUpDownStreet_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.SpeedStreet = (double)this.numericUpDownStreet.Value;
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
			this.lblInterstate = new System.Windows.Forms.Label();
			this.numericUpDownInterstate = new System.Windows.Forms.NumericUpDown();
			this.lblInterstateUnits = new System.Windows.Forms.Label();
			this.lblLimited = new System.Windows.Forms.Label();
			this.numericUpDownLimited = new System.Windows.Forms.NumericUpDown();
			this.lblLimitedUnits = new System.Windows.Forms.Label();
			this.lblOther = new System.Windows.Forms.Label();
			this.numericUpDownOther = new System.Windows.Forms.NumericUpDown();
			this.lblOtherUnits = new System.Windows.Forms.Label();
			this.lblArterial = new System.Windows.Forms.Label();
			this.numericUpDownArterial = new System.Windows.Forms.NumericUpDown();
			this.lblArterialUnits = new System.Windows.Forms.Label();
			this.lblStreet = new System.Windows.Forms.Label();
			this.numericUpDownStreet = new System.Windows.Forms.NumericUpDown();
			this.lblStreetUnits = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimited)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStreet)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInterstate
			// 
			this.lblInterstate.AutoSize = true;
			this.lblInterstate.Location = new System.Drawing.Point(12, 14);
			this.lblInterstate.Name = "lblInterstate";
			this.lblInterstate.Size = new System.Drawing.Size(62, 13);
			this.lblInterstate.TabIndex = 10;
			this.lblInterstate.Text = "Interstates:";
			// 
			// numericUpDownInterstate
			// 
			this.numericUpDownInterstate.Location = new System.Drawing.Point(160, 12);
			this.numericUpDownInterstate.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numericUpDownInterstate.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownInterstate.Name = "numericUpDownInterstate";
			this.numericUpDownInterstate.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownInterstate.TabIndex = 0;
			this.numericUpDownInterstate.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownInterstate.ValueChanged += new System.EventHandler(this.numericUpDownInterstate_ValueChanged);
			// 
			// lblInterstateUnits
			// 
			this.lblInterstateUnits.AutoSize = true;
			this.lblInterstateUnits.Location = new System.Drawing.Point(226, 14);
			this.lblInterstateUnits.Name = "lblInterstateUnits";
			this.lblInterstateUnits.Size = new System.Drawing.Size(29, 13);
			this.lblInterstateUnits.TabIndex = 11;
			this.lblInterstateUnits.Text = "mph";
			// 
			// lblLimited
			// 
			this.lblLimited.AutoSize = true;
			this.lblLimited.Location = new System.Drawing.Point(12, 40);
			this.lblLimited.Name = "lblLimited";
			this.lblLimited.Size = new System.Drawing.Size(130, 13);
			this.lblLimited.TabIndex = 12;
			this.lblLimited.Text = "Limited access highways:";
			// 
			// numericUpDownLimited
			// 
			this.numericUpDownLimited.Location = new System.Drawing.Point(160, 38);
			this.numericUpDownLimited.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numericUpDownLimited.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownLimited.Name = "numericUpDownLimited";
			this.numericUpDownLimited.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownLimited.TabIndex = 1;
			this.numericUpDownLimited.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownLimited.ValueChanged += new System.EventHandler(this.numericUpDownLimited_ValueChanged);
			// 
			// lblLimitedUnits
			// 
			this.lblLimitedUnits.AutoSize = true;
			this.lblLimitedUnits.Location = new System.Drawing.Point(226, 40);
			this.lblLimitedUnits.Name = "lblLimitedUnits";
			this.lblLimitedUnits.Size = new System.Drawing.Size(29, 13);
			this.lblLimitedUnits.TabIndex = 13;
			this.lblLimitedUnits.Text = "mph";
			// 
			// lblOther
			// 
			this.lblOther.AutoSize = true;
			this.lblOther.Location = new System.Drawing.Point(12, 66);
			this.lblOther.Name = "lblOther";
			this.lblOther.Size = new System.Drawing.Size(83, 13);
			this.lblOther.TabIndex = 14;
			this.lblOther.Text = "Other highways:";
			// 
			// numericUpDownOther
			// 
			this.numericUpDownOther.Location = new System.Drawing.Point(160, 64);
			this.numericUpDownOther.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numericUpDownOther.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownOther.Name = "numericUpDownOther";
			this.numericUpDownOther.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownOther.TabIndex = 2;
			this.numericUpDownOther.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownOther.ValueChanged += new System.EventHandler(this.numericUpDownOther_ValueChanged);
			// 
			// lblOtherUnits
			// 
			this.lblOtherUnits.AutoSize = true;
			this.lblOtherUnits.Location = new System.Drawing.Point(226, 66);
			this.lblOtherUnits.Name = "lblOtherUnits";
			this.lblOtherUnits.Size = new System.Drawing.Size(29, 13);
			this.lblOtherUnits.TabIndex = 15;
			this.lblOtherUnits.Text = "mph";
			// 
			// lblArterial
			// 
			this.lblArterial.AutoSize = true;
			this.lblArterial.Location = new System.Drawing.Point(12, 92);
			this.lblArterial.Name = "lblArterial";
			this.lblArterial.Size = new System.Drawing.Size(74, 13);
			this.lblArterial.TabIndex = 16;
			this.lblArterial.Text = "Arterial roads:";
			// 
			// numericUpDownArterial
			// 
			this.numericUpDownArterial.Location = new System.Drawing.Point(160, 90);
			this.numericUpDownArterial.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numericUpDownArterial.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownArterial.Name = "numericUpDownArterial";
			this.numericUpDownArterial.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownArterial.TabIndex = 3;
			this.numericUpDownArterial.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownArterial.ValueChanged += new System.EventHandler(this.numericUpDownArterial_ValueChanged);
			// 
			// lblArterialUnits
			// 
			this.lblArterialUnits.AutoSize = true;
			this.lblArterialUnits.Location = new System.Drawing.Point(226, 92);
			this.lblArterialUnits.Name = "lblArterialUnits";
			this.lblArterialUnits.Size = new System.Drawing.Size(29, 13);
			this.lblArterialUnits.TabIndex = 17;
			this.lblArterialUnits.Text = "mph";
			// 
			// lblStreet
			// 
			this.lblStreet.AutoSize = true;
			this.lblStreet.Location = new System.Drawing.Point(12, 118);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(46, 13);
			this.lblStreet.TabIndex = 18;
			this.lblStreet.Text = "Streets:";
			// 
			// numericUpDownStreet
			// 
			this.numericUpDownStreet.Location = new System.Drawing.Point(160, 116);
			this.numericUpDownStreet.Maximum = new decimal(new int[] {200, 0, 0, 0});
			this.numericUpDownStreet.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownStreet.Name = "numericUpDownStreet";
			this.numericUpDownStreet.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownStreet.TabIndex = 4;
			this.numericUpDownStreet.Value = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownStreet.ValueChanged += new System.EventHandler(this.numericUpDownStreet_ValueChanged);
			// 
			// lblStreetUnits
			// 
			this.lblStreetUnits.AutoSize = true;
			this.lblStreetUnits.Location = new System.Drawing.Point(226, 118);
			this.lblStreetUnits.Name = "lblStreetUnits";
			this.lblStreetUnits.Size = new System.Drawing.Size(29, 13);
			this.lblStreetUnits.TabIndex = 19;
			this.lblStreetUnits.Text = "mph";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(107, 152);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// RoadSpeedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(289, 187);
			this.ControlBox = false;
			this.Controls.Add(this.lblInterstate);
			this.Controls.Add(this.numericUpDownInterstate);
			this.Controls.Add(this.lblInterstateUnits);
			this.Controls.Add(this.lblLimited);
			this.Controls.Add(this.numericUpDownLimited);
			this.Controls.Add(this.lblLimitedUnits);
			this.Controls.Add(this.lblOther);
			this.Controls.Add(this.numericUpDownOther);
			this.Controls.Add(this.lblOtherUnits);
			this.Controls.Add(this.lblArterial);
			this.Controls.Add(this.numericUpDownArterial);
			this.Controls.Add(this.lblArterialUnits);
			this.Controls.Add(this.lblStreet);
			this.Controls.Add(this.numericUpDownStreet);
			this.Controls.Add(this.lblStreetUnits);
			this.Controls.Add(this.buttonOK);
			this.Name = "RoadSpeedForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Road Speeds";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimited)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStreet)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
