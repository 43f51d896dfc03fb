/*
 * Edits five road preference weights of a ParameterModel, each from 0 to 1 in steps of 0.1. The
 * constructor loads the model's values into the spin boxes, and each box's ValueChanged handler
 * writes its new value straight back. Edits reach the model at once, the dialog offers no way to
 * cancel them, and the OK button only closes the dialog.
 */
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Dialog that edits the road preferences of the ParameterModel, from 0 (avoid) to 1 (prefer).
	/// </summary>
	internal class RoadPreferenceForm : Form
	{
		ParameterModel myPM;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.Label lblInterstate;
		private System.Windows.Forms.NumericUpDown numericUpDownInterstate;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.NumericUpDown numericUpDownOther;
		private System.Windows.Forms.Label lblArterial;
		private System.Windows.Forms.NumericUpDown numericUpDownArterial;
		private System.Windows.Forms.Label lblToll;
		private System.Windows.Forms.NumericUpDown numericUpDownToll;
		private System.Windows.Forms.Label lblFerry;
		private System.Windows.Forms.NumericUpDown numericUpDownFerry;

		internal RoadPreferenceForm(ParameterModel pm)
		{
			this.InitializeComponent();
			this.myPM = pm;
			// Setting Value throws ArgumentOutOfRangeException when a model value lies outside 0
			// to 1. The handlers are attached in InitializeComponent, so each load that changes a
			// box's value also fires its handler. That handler writes the value back to the model
			// after a round trip from double to decimal and back to double.
			this.numericUpDownInterstate.Value = (decimal)this.myPM.PrefInterstate;
			this.numericUpDownOther.Value = (decimal)this.myPM.PrefOther;
			this.numericUpDownArterial.Value = (decimal)this.myPM.PrefArterial;
			this.numericUpDownToll.Value = (decimal)this.myPM.PrefToll;
			this.numericUpDownFerry.Value = (decimal)this.myPM.PrefFerry;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog; the model already holds every change made through the boxes.
			this.Close();
		}

		private void numericUpDownInterstate_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.PrefInterstate = (double)this.numericUpDownInterstate.Value;
		}

		private void numericUpDownOther_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.PrefOther = (double)this.numericUpDownOther.Value;
		}

		private void numericUpDownArterial_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.PrefArterial = (double)this.numericUpDownArterial.Value;
		}

		private void numericUpDownToll_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.PrefToll = (double)this.numericUpDownToll.Value;
		}

		private void numericUpDownFerry_ValueChanged(object sender, System.EventArgs e)
		{
			this.myPM.PrefFerry = (double)this.numericUpDownFerry.Value;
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
			this.lblScale = new System.Windows.Forms.Label();
			this.lblInterstate = new System.Windows.Forms.Label();
			this.numericUpDownInterstate = new System.Windows.Forms.NumericUpDown();
			this.lblOther = new System.Windows.Forms.Label();
			this.numericUpDownOther = new System.Windows.Forms.NumericUpDown();
			this.lblArterial = new System.Windows.Forms.Label();
			this.numericUpDownArterial = new System.Windows.Forms.NumericUpDown();
			this.lblToll = new System.Windows.Forms.Label();
			this.numericUpDownToll = new System.Windows.Forms.NumericUpDown();
			this.lblFerry = new System.Windows.Forms.Label();
			this.numericUpDownFerry = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownToll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFerry)).BeginInit();
			this.SuspendLayout();
			// 
			// lblScale
			// 
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point(12, 12);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(111, 13);
			this.lblScale.TabIndex = 10;
			this.lblScale.Text = "0 = avoid, 1 = prefer";
			// 
			// lblInterstate
			// 
			this.lblInterstate.AutoSize = true;
			this.lblInterstate.Location = new System.Drawing.Point(12, 40);
			this.lblInterstate.Name = "lblInterstate";
			this.lblInterstate.Size = new System.Drawing.Size(62, 13);
			this.lblInterstate.TabIndex = 11;
			this.lblInterstate.Text = "Interstates:";
			// 
			// numericUpDownInterstate
			// 
			this.numericUpDownInterstate.DecimalPlaces = 1;
			this.numericUpDownInterstate.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownInterstate.Location = new System.Drawing.Point(120, 38);
			this.numericUpDownInterstate.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownInterstate.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownInterstate.Name = "numericUpDownInterstate";
			this.numericUpDownInterstate.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownInterstate.TabIndex = 0;
			this.numericUpDownInterstate.ValueChanged += new System.EventHandler(this.numericUpDownInterstate_ValueChanged);
			// 
			// lblOther
			// 
			this.lblOther.AutoSize = true;
			this.lblOther.Location = new System.Drawing.Point(12, 66);
			this.lblOther.Name = "lblOther";
			this.lblOther.Size = new System.Drawing.Size(83, 13);
			this.lblOther.TabIndex = 12;
			this.lblOther.Text = "Other highways:";
			// 
			// numericUpDownOther
			// 
			this.numericUpDownOther.DecimalPlaces = 1;
			this.numericUpDownOther.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownOther.Location = new System.Drawing.Point(120, 64);
			this.numericUpDownOther.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownOther.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownOther.Name = "numericUpDownOther";
			this.numericUpDownOther.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownOther.TabIndex = 1;
			this.numericUpDownOther.ValueChanged += new System.EventHandler(this.numericUpDownOther_ValueChanged);
			// 
			// lblArterial
			// 
			this.lblArterial.AutoSize = true;
			this.lblArterial.Location = new System.Drawing.Point(12, 92);
			this.lblArterial.Name = "lblArterial";
			this.lblArterial.Size = new System.Drawing.Size(74, 13);
			this.lblArterial.TabIndex = 13;
			this.lblArterial.Text = "Arterial roads:";
			// 
			// numericUpDownArterial
			// 
			this.numericUpDownArterial.DecimalPlaces = 1;
			this.numericUpDownArterial.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownArterial.Location = new System.Drawing.Point(120, 90);
			this.numericUpDownArterial.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownArterial.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownArterial.Name = "numericUpDownArterial";
			this.numericUpDownArterial.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownArterial.TabIndex = 2;
			this.numericUpDownArterial.ValueChanged += new System.EventHandler(this.numericUpDownArterial_ValueChanged);
			// 
			// lblToll
			// 
			this.lblToll.AutoSize = true;
			this.lblToll.Location = new System.Drawing.Point(12, 118);
			this.lblToll.Name = "lblToll";
			this.lblToll.Size = new System.Drawing.Size(58, 13);
			this.lblToll.TabIndex = 14;
			this.lblToll.Text = "Toll roads:";
			// 
			// numericUpDownToll
			// 
			this.numericUpDownToll.DecimalPlaces = 1;
			this.numericUpDownToll.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownToll.Location = new System.Drawing.Point(120, 116);
			this.numericUpDownToll.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownToll.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownToll.Name = "numericUpDownToll";
			this.numericUpDownToll.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownToll.TabIndex = 3;
			this.numericUpDownToll.ValueChanged += new System.EventHandler(this.numericUpDownToll_ValueChanged);
			// 
			// lblFerry
			// 
			this.lblFerry.AutoSize = true;
			this.lblFerry.Location = new System.Drawing.Point(12, 144);
			this.lblFerry.Name = "lblFerry";
			this.lblFerry.Size = new System.Drawing.Size(44, 13);
			this.lblFerry.TabIndex = 15;
			this.lblFerry.Text = "Ferries:";
			// 
			// numericUpDownFerry
			// 
			this.numericUpDownFerry.DecimalPlaces = 1;
			this.numericUpDownFerry.Increment = new decimal(new int[] {1, 0, 0, 65536});
			this.numericUpDownFerry.Location = new System.Drawing.Point(120, 142);
			this.numericUpDownFerry.Maximum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownFerry.Minimum = new decimal(new int[] {0, 0, 0, 0});
			this.numericUpDownFerry.Name = "numericUpDownFerry";
			this.numericUpDownFerry.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownFerry.TabIndex = 4;
			this.numericUpDownFerry.ValueChanged += new System.EventHandler(this.numericUpDownFerry_ValueChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(72, 178);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// RoadPreferenceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(220, 213);
			this.ControlBox = false;
			this.Controls.Add(this.lblScale);
			this.Controls.Add(this.lblInterstate);
			this.Controls.Add(this.numericUpDownInterstate);
			this.Controls.Add(this.lblOther);
			this.Controls.Add(this.numericUpDownOther);
			this.Controls.Add(this.lblArterial);
			this.Controls.Add(this.numericUpDownArterial);
			this.Controls.Add(this.lblToll);
			this.Controls.Add(this.numericUpDownToll);
			this.Controls.Add(this.lblFerry);
			this.Controls.Add(this.numericUpDownFerry);
			this.Controls.Add(this.buttonOK);
			this.Name = "RoadPreferenceForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Road Preferences";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterstate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOther)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownArterial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownToll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFerry)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
