/*
 * Asks for the current and a new password and passes both to SQLiteDBHelper.ChangeUserPassword.
 * That call decides whether the change is made and supplies the message shown either way.
 */
using System;
using System.Windows.Forms;


namespace PhotoLocker
{
	public class dlgChangePassword : Form
	{
		public dlgChangePassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the message that ChangeUserPassword sets, and closes only when the password
		/// was changed.
		/// </summary>
		void btnChange_Click(object sender, EventArgs e)
		{
			string sMsg="";
			// sMsg is passed by ref so that ChangeUserPassword can set the text to show.
			bool bChanged=SQLiteDBHelper.ChangeUserPassword(txtCurPass.Text, txtNewPass.Text, ref sMsg);
			MessageBox.Show(sMsg);
			// On failure the dialog stays open with both fields as typed, so the user can try
			// again.
			if(bChanged)
				this.DialogResult=DialogResult.OK;
		}


		private System.Windows.Forms.Label lblCurPass;
		private System.Windows.Forms.TextBox txtCurPass;
		private System.Windows.Forms.Label lblNewPass;
		private System.Windows.Forms.TextBox txtNewPass;
		private System.Windows.Forms.Button btnChange;
		private System.Windows.Forms.Button btnCancel;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblCurPass = new System.Windows.Forms.Label();
			this.txtCurPass = new System.Windows.Forms.TextBox();
			this.lblNewPass = new System.Windows.Forms.Label();
			this.txtNewPass = new System.Windows.Forms.TextBox();
			this.btnChange = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCurPass
			// 
			this.lblCurPass.AutoSize = true;
			this.lblCurPass.Location = new System.Drawing.Point(12, 15);
			this.lblCurPass.Name = "lblCurPass";
			this.lblCurPass.Text = "Current Password :";
			// 
			// txtCurPass
			// 
			this.txtCurPass.Location = new System.Drawing.Point(140, 12);
			this.txtCurPass.Name = "txtCurPass";
			this.txtCurPass.PasswordChar = '*';
			this.txtCurPass.Size = new System.Drawing.Size(180, 22);
			this.txtCurPass.TabIndex = 0;
			// 
			// lblNewPass
			// 
			this.lblNewPass.AutoSize = true;
			this.lblNewPass.Location = new System.Drawing.Point(12, 47);
			this.lblNewPass.Name = "lblNewPass";
			this.lblNewPass.Text = "New Password :";
			// 
			// txtNewPass
			// 
			this.txtNewPass.Location = new System.Drawing.Point(140, 44);
			this.txtNewPass.Name = "txtNewPass";
			this.txtNewPass.PasswordChar = '*';
			this.txtNewPass.Size = new System.Drawing.Size(180, 22);
			this.txtNewPass.TabIndex = 1;
			// 
			// btnChange
			// 
			this.btnChange.Location = new System.Drawing.Point(164, 82);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(75, 28);
			this.btnChange.TabIndex = 2;
			this.btnChange.Text = "Change";
			this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(245, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// dlgChangePassword
			// 
			this.AcceptButton = this.btnChange;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(332, 122);
			this.Controls.Add(this.lblCurPass);
			this.Controls.Add(this.txtCurPass);
			this.Controls.Add(this.lblNewPass);
			this.Controls.Add(this.txtNewPass);
			this.Controls.Add(this.btnChange);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgChangePassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
