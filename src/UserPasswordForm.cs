/*
 * Copies a ParameterModel's ODBC user name and password into two text boxes and writes them back
 * only when OK is clicked or Enter pressed; Cancel or Escape closes without touching the model.
 */
using System;
using System.Windows.Forms;

namespace MPMileage
{
	/// <summary>
	/// Edits the ODBC user name and password; the ParameterModel is only changed on OK.
	/// </summary>
	internal class UserPasswordForm : Form
	{
		private ParameterModel myPM;

		private System.ComponentModel.IContainer components = null;
		private Label lblUser;
		private TextBox textBoxUser;
		private Label lblPassword;
		private TextBox textBoxPassword;
		private Button buttonOK;
		private Button buttonCancel;

		internal UserPasswordForm(ParameterModel pm)
		{
			InitializeComponent();
			myPM = pm;
			textBoxUser.Text = myPM.ODBC_User;
			textBoxPassword.Text = myPM.ODBC_Password;
		}

		/// <summary>
		/// Runs before ShowDialog returns OK, so the caller sees the updated model as soon as the
		/// dialog closes.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			myPM.ODBC_User = textBoxUser.Text;
			myPM.ODBC_Password = textBoxPassword.Text;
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
			this.lblUser = new System.Windows.Forms.Label();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = true;
			this.lblUser.Location = new System.Drawing.Point(12, 15);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(32, 13);
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "&User:";
			// 
			// textBoxUser
			// 
			this.textBoxUser.Location = new System.Drawing.Point(80, 12);
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new System.Drawing.Size(172, 20);
			this.textBoxUser.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 41);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(56, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "&Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(80, 38);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(172, 20);
			this.textBoxPassword.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(96, 70);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(177, 70);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// UserPasswordForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = new System.Drawing.Size(264, 105);
			this.ControlBox = false;
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.textBoxUser);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "UserPasswordForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MPMileage: ODBC User";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
