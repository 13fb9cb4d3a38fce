/*
 * Adds or renames albums. The constructor reads every row of tblAlbums into a list box and records
 * the largest ID. Selecting an entry copies its name into the text box. Add stores the text under
 * the largest ID + 1, and Rename stores it under the selected entry's ID, both through
 * SQLiteDBHelper.AddUpdateAlbumName. The dialog closes with OK only when that call returns true.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace PhotoLocker
{
	public class dlgManageAlbum : Form
	{
		/// <summary>
		/// Lists the albums as the main drop-down labels them, "[ID]  Name", and keeps the
		/// highest ID so that a new album takes the next one.
		/// </summary>
		public dlgManageAlbum()
		{
			InitializeComponent();

			string sRetMsg="";
			DataRowCollection rows=SQLiteDBHelper.GetDataRows("Select * from tblAlbums", ref sRetMsg);
			if(rows!=null)
			{
				for(int i=0; i<rows.Count; i++)
				{
					int nAlbumID=int.Parse(rows[i]["AlbumID"].ToString());
					string sAlbumName=rows[i]["AlbumName"].ToString();
					// D3 pads the ID to three digits, so ID 7 becomes "[007]  Holiday". That label
					// is what UserServices.GetCode and GetName are later given.
					lstAlbums.Items.Add("["+nAlbumID.ToString("D3")+"]  "+sAlbumName);
					// m_nMaxAlbumID starts at 0, so with no rows the first added album gets ID 1.
					// With IDs 1 and 4, it holds 4 and Add uses 5.
					m_nMaxAlbumID=Math.Max(m_nMaxAlbumID, nAlbumID);
				}
			}
		}

		void lstAlbums_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem is null when the selection is cleared, e.g. SelectedIndex set to -1.
			if(lstAlbums.SelectedItem!=null)
				txtAlbumName.Text=UserServices.GetName(lstAlbums.SelectedItem.ToString()).Trim();
		}

		void btnAdd_Click(object sender, EventArgs e)
		{
			// Add ignores any selection in the list and passes the text as typed.
			if(SQLiteDBHelper.AddUpdateAlbumName(m_nMaxAlbumID+1, txtAlbumName.Text))
				this.DialogResult=DialogResult.OK;
		}

		void btnRename_Click(object sender, EventArgs e)
		{
			// Without a selection, Rename does nothing and the dialog stays open.
			if(lstAlbums.SelectedItem!=null)
			{
				int nAlbumID=UserServices.GetCode(lstAlbums.SelectedItem.ToString());
				if(SQLiteDBHelper.AddUpdateAlbumName(nAlbumID, txtAlbumName.Text))
					this.DialogResult=DialogResult.OK;
			}
		}


		private int m_nMaxAlbumID;
		private System.Windows.Forms.ListBox lstAlbums;
		private System.Windows.Forms.Label lblAlbumName;
		private System.Windows.Forms.TextBox txtAlbumName;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnClose;

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstAlbums = new System.Windows.Forms.ListBox();
			this.lblAlbumName = new System.Windows.Forms.Label();
			this.txtAlbumName = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstAlbums
			// 
			this.lstAlbums.Location = new System.Drawing.Point(12, 12);
			this.lstAlbums.Name = "lstAlbums";
			this.lstAlbums.Size = new System.Drawing.Size(360, 180);
			this.lstAlbums.TabIndex = 0;
			this.lstAlbums.SelectedIndexChanged += new System.EventHandler(this.lstAlbums_SelectedIndexChanged);
			// 
			// lblAlbumName
			// 
			this.lblAlbumName.AutoSize = true;
			this.lblAlbumName.Location = new System.Drawing.Point(12, 207);
			this.lblAlbumName.Name = "lblAlbumName";
			this.lblAlbumName.Text = "Album Name :";
			// 
			// txtAlbumName
			// 
			this.txtAlbumName.Location = new System.Drawing.Point(110, 204);
			this.txtAlbumName.Name = "txtAlbumName";
			this.txtAlbumName.Size = new System.Drawing.Size(262, 22);
			this.txtAlbumName.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(135, 242);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 28);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Add New";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(216, 242);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(75, 28);
			this.btnRename.TabIndex = 3;
			this.btnRename.Text = "Rename";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(297, 242);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 28);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			// 
			// dlgManageAlbum
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(384, 282);
			this.Controls.Add(this.lstAlbums);
			this.Controls.Add(this.lblAlbumName);
			this.Controls.Add(this.txtAlbumName);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgManageAlbum";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Manage Album";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
