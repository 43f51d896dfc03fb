/*
 * Collects a name and a licence key as plain text and passes them on unchanged through UserName
 * and Key. It does not check them; OK and Cancel only set the DialogResult that the caller reads.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Asks for the name and licence key to register this copy; the caller checks them.
	/// </summary>
	internal class KeyEntry : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblName;
		private TextBox textBoxName;
		private Label lblKey;
		private TextBox textBoxKey;
		private Button buttonOK;
		private Button buttonCancel;

		internal KeyEntry()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the text as typed, without trimming.
		/// </summary>
		internal string UserName { get { return textBoxName.Text; } }

		internal string Key { get { return textBoxKey.Text; } }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(80, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(252, 20);
			this.textBoxName.TabIndex = 1;
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(12, 41);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(63, 13);
			this.lblKey.TabIndex = 2;
			this.lblKey.Text = "Licence &key:";
			// 
			// textBoxKey
			// 
			this.textBoxKey.Location = new System.Drawing.Point(80, 38);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(252, 20);
			this.textBoxKey.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(176, 70);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(257, 70);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// KeyEntry
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(344, 105);
			this.ControlBox = false;
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "KeyEntry";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Register";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
