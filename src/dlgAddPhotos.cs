/*
 * Lets the user pick image files from one folder and give them a tag. The constructor lists the
 * folder's image file names, all checked. The OK handler copies the tag, and each checked name
 * joined back onto the folder path, into public fields that the caller reads after the dialog
 * closes.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;


namespace PhotoLocker
{
	public class dlgAddPhotos : Form
	{
		/// <summary>
		/// Lists the image files of sFolderPath by name, all of them checked.
		/// </summary>
		public dlgAddPhotos(string sFolderPath)
		{
			InitializeComponent();

			m_sFolderPath=sFolderPath;
			string[] arrFiles=Directory.GetFiles(sFolderPath);
			// Sorting puts the list, and so ImageFileList, in file-path order: a.jpg, b.png,
			// c.bmp.
			Array.Sort(arrFiles);
			for(int i=0; i<arrFiles.Length; i++)
			{
				// Lower-casing lets ".JPG" match as well. Files with any other extension, or with
				// none, such as notes.txt, are never listed.
				string sExt=Path.GetExtension(arrFiles[i]).ToLower();
				if(sExt==".jpg" || sExt==".jpeg" || sExt==".png" || sExt==".bmp" || sExt==".gif")
					lstImageFiles.Items.Add(Path.GetFileName(arrFiles[i]), true);
			}
		}

		/// <summary>
		/// The tag and the full paths of the checked files, in list order, as they stood on OK.
		/// </summary>
		public string TagName;
		/// <summary>
		/// Starts empty and is filled only by btnOK_Click, so it stays empty after Cancel.
		/// </summary>
		public ArrayList ImageFileList=new ArrayList();

		void btnOK_Click(object sender, EventArgs e)
		{
			TagName=txtTagName.Text;
			foreach(string sFileName in lstImageFiles.CheckedItems)
				ImageFileList.Add(Path.Combine(m_sFolderPath, sFileName));

			// Setting DialogResult closes the modal dialog with OK. Cancel closes through
			// btnCancel's own DialogResult without running this handler, so TagName stays null.
			this.DialogResult=DialogResult.OK;
		}


		private string m_sFolderPath;
		private System.Windows.Forms.Label lblFiles;
		private System.Windows.Forms.CheckedListBox lstImageFiles;
		private System.Windows.Forms.Label lblTagName;
		private System.Windows.Forms.TextBox txtTagName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFiles = new System.Windows.Forms.Label();
			this.lstImageFiles = new System.Windows.Forms.CheckedListBox();
			this.lblTagName = new System.Windows.Forms.Label();
			this.txtTagName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFiles
			// 
			this.lblFiles.AutoSize = true;
			this.lblFiles.Location = new System.Drawing.Point(12, 9);
			this.lblFiles.Name = "lblFiles";
			this.lblFiles.Text = "Photos to add :";
			// 
			// lstImageFiles
			// 
			this.lstImageFiles.CheckOnClick = true;
			this.lstImageFiles.Location = new System.Drawing.Point(12, 30);
			this.lstImageFiles.Name = "lstImageFiles";
			this.lstImageFiles.Size = new System.Drawing.Size(360, 220);
			this.lstImageFiles.TabIndex = 0;
			// 
			// lblTagName
			// 
			this.lblTagName.AutoSize = true;
			this.lblTagName.Location = new System.Drawing.Point(12, 265);
			this.lblTagName.Name = "lblTagName";
			this.lblTagName.Text = "Tag As :";
			// 
			// txtTagName
			// 
			this.txtTagName.Location = new System.Drawing.Point(80, 262);
			this.txtTagName.Name = "txtTagName";
			this.txtTagName.Size = new System.Drawing.Size(292, 22);
			this.txtTagName.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 300);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 28);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// dlgAddPhotos
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 340);
			this.Controls.Add(this.lblFiles);
			this.Controls.Add(this.lstImageFiles);
			this.Controls.Add(this.lblTagName);
			this.Controls.Add(this.txtTagName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgAddPhotos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add photos to album";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
