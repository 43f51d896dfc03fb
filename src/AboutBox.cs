/*
 * Shows a fixed dialog with the assembly's title, its version and the licence state from a
 * KeyVerifier. The constructor builds the controls and then replaces their placeholder texts. OK
 * is both the accept and the cancel button, so Enter and Escape each close the dialog with
 * DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Shows the program's name, its version and whether this copy is registered or a trial.
	/// </summary>
	internal class AboutBox : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Label labelProductName;
		private Label labelVersion;
		private Label labelLicence;
		private Button buttonOK;

		internal AboutBox(KeyVerifier kv)
		{
			InitializeComponent();
			Assembly assembly = typeof(AboutBox).Assembly;
			AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
			// Uses the assembly's simple name when it carries no AssemblyTitle attribute.
			labelProductName.Text = (title != null) ? title.Title : assembly.GetName().Name;
			labelVersion.Text = "Version " + assembly.GetName().Version;
			// A registered copy is never shown as expired, because only a trial reaches the
			// Expired check.
			if (!kv.TrialLicense)
			{
				labelLicence.Text = "Registered copy";
			}
			else if (kv.Expired)
			{
				labelLicence.Text = "Trial copy, EXPIRED";
			}
			else
			{
				labelLicence.Text = "Trial copy";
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

		private void InitializeComponent()
		{
			this.labelProductName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelLicence = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProductName
			// 
			this.labelProductName.Location = new System.Drawing.Point(12, 12);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Size = new System.Drawing.Size(240, 17);
			this.labelProductName.TabIndex = 0;
			this.labelProductName.Text = "MPMileage";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(12, 35);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(240, 17);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "Version";
			// 
			// labelLicence
			// 
			this.labelLicence.Location = new System.Drawing.Point(12, 58);
			this.labelLicence.Name = "labelLicence";
			this.labelLicence.Size = new System.Drawing.Size(240, 17);
			this.labelLicence.TabIndex = 2;
			this.labelLicence.Text = "Trial copy";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(177, 86);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// AboutBox
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(264, 121);
			this.ControlBox = false;
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelLicence);
			this.Controls.Add(this.buttonOK);
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: About";
			this.ResumeLayout(false);

		}
	}
}
