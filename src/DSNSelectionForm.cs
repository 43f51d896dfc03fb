/*
 * Lists either the user or the system ODBC data source names from a DataManager in a sorted list
 * box, and returns the chosen name through UserDSN. OK stays disabled until an entry is selected,
 * and both the constructor and the selection handler keep that rule.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Lets the user pick one of the registered user or system ODBC data source names.
	/// </summary>
	internal class DSNSelectionForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label lblDSN;
		private ListBox listBoxDSN;
		private Button buttonOK;
		private Button buttonCancel;

		internal DSNSelectionForm(DataManager dm, string current, bool user)
		{
			InitializeComponent();
			string[] names = user ? dm.ListOfUserDSNs : dm.ListOfSystemDSNs;
			lblDSN.Text = user ? "User data sources:" : "System data sources:";
			if (names != null)
			{
				listBoxDSN.Items.AddRange(names);
			}
			// IndexOf yields -1 when current is absent or the list is empty, which leaves nothing
			// selected and OK disabled.
			listBoxDSN.SelectedIndex = listBoxDSN.Items.IndexOf(current);
			buttonOK.Enabled = (listBoxDSN.SelectedIndex >= 0);
		}

		internal string UserDSN
		{
			// Returns an empty string, never null, when nothing is selected.
			get { return (listBoxDSN.SelectedIndex >= 0) ? (string)listBoxDSN.SelectedItem : ""; }
		}

		private void listBoxDSN_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonOK.Enabled = (listBoxDSN.SelectedIndex >= 0);
		}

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
			this.lblDSN = new System.Windows.Forms.Label();
			this.listBoxDSN = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDSN
			// 
			this.lblDSN.AutoSize = true;
			this.lblDSN.Location = new System.Drawing.Point(12, 9);
			this.lblDSN.Name = "lblDSN";
			this.lblDSN.Size = new System.Drawing.Size(98, 13);
			this.lblDSN.TabIndex = 0;
			this.lblDSN.Text = "User data sources:";
			// 
			// listBoxDSN
			// 
			this.listBoxDSN.FormattingEnabled = true;
			this.listBoxDSN.Location = new System.Drawing.Point(12, 28);
			this.listBoxDSN.Name = "listBoxDSN";
			this.listBoxDSN.Size = new System.Drawing.Size(240, 147);
			this.listBoxDSN.Sorted = true;
			this.listBoxDSN.TabIndex = 1;
			this.listBoxDSN.SelectedIndexChanged += new System.EventHandler(this.listBoxDSN_SelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(96, 186);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(177, 186);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// DSNSelectionForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(264, 221);
			this.ControlBox = false;
			this.Controls.Add(this.lblDSN);
			this.Controls.Add(this.listBoxDSN);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "DSNSelectionForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: Select Data Source";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
