/*
 * Main vault window that lists the photos of the chosen album, shows the selected one and sends
 * every change to SQLiteDBHelper. Choosing an album reloads the list from tblPictures, and
 * selecting a row reads that photo's bytes and tag back from the store. Imports, retagging and
 * deletes write to the store first and update the list only when the write succeeds. The
 * m_bStretched flag is shared by the toolbar toggle, the resize handlers and selection changes, so
 * every layout path applies the same display mode to picBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SQLite;
using System.IO;


namespace PhotoLocker
{
    public class frmMainPhotoLocker : Form
    {

		public frmMainPhotoLocker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// "Add photo to album" and "Extract Album" read the chosen album, so they wait for one.
		/// </summary>
		void EnableDisable()
		{
			bool bAlbum=cbAlbumNames.SelectedItem!=null;
			btnAddFile.Enabled=bAlbum;
			btnExtractAlbum.Enabled=bAlbum;
		}

		/// <summary>
		/// Rebuilds the album drop-down from tblAlbums. Each entry is "[ID]  Name" with the ID
		/// zero-padded by D3, so album 7 named Holiday becomes "[007]  Holiday". Clearing the items
		/// sets the selection to -1, so setting index 0 afterwards raises
		/// cbAlbumNames_SelectedIndexChanged and loads the first album's photos. When the query
		/// returns null, the existing items are left as they are.
		/// </summary>
		void LoadDropDownAlbumList()
		{
			string sRetMsg="";
			DataRowCollection rows=SQLiteDBHelper.GetDataRows("Select * from tblAlbums", ref sRetMsg);
			if(rows!=null)
			{
				cbAlbumNames.Items.Clear();
				for(int i=0; i<rows.Count; i++)
				{
					DataRow row=rows[i];
					int nAlbumID=int.Parse(row["AlbumID"].ToString());
					string sAlbumName=row["AlbumName"].ToString();
					cbAlbumNames.Items.Add("["+nAlbumID.ToString("D3")+"]  "+sAlbumName);
				}

				if(cbAlbumNames.Items.Count>0)
					cbAlbumNames.SelectedIndex=0;
			}
		}

        void frmMainPhotoLocker_Load(object sender, System.EventArgs e)
        {
			lvPictures.Columns.Clear();
			lvPictures.Columns.Add("ID", 70);
			lvPictures.Columns.Add("Tag", 120);
			lvPictures.Columns.Add("", 70);
			// Column 2 carries the "Delete" sub-item that every row gets, drawn as a button.
			lvPictures.SetDeleteButtonColumn(2);
			// Mono lays the tag box out at its preferred width, which is 0 while the box is empty.
			txtTagName.TextBox.MinimumSize=new Size(132, 0);

			string sFile=Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
			// When the vault file is missing, it is created and the application is asked to exit
			// once the message loop runs, so the next start opens an empty store.
			if(!File.Exists(sFile))
			{
				MessageBox.Show("Missing Required fiels, Creating required files, Start Again.");
				SQLiteDBHelper.CreateLockerFile();
				BeginInvoke(new MethodInvoker(Application.Exit));
			}

			LoadDropDownAlbumList();

			m_bStretched=true;
			if(m_bStretched)
			{
				picBox.Width=splitContainer1.Panel2.ClientRectangle.Width;
				picBox.Height=splitContainer1.Panel2.ClientRectangle.Height;
				picBox.Dock=DockStyle.Fill;
				picBox.SizeMode=PictureBoxSizeMode.StretchImage;
				btnStretch.Checked=true;
			}
			else
			{
				picBox.Dock=DockStyle.Top;
				picBox.SizeMode=PictureBoxSizeMode.AutoSize;
				btnStretch.Checked=false;
			}

			EnableDisable();
        }

        /// <summary>
        /// Sizes picBox to the panel and keeps the display mode that m_bStretched says.
        /// </summary>
        void splitContainer1_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
            picBox.Size = new Size(splitContainer1.Panel2.ClientRectangle.Width, splitContainer1.Panel2.ClientRectangle.Height);
            picBox.SizeMode = m_bStretched ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.AutoSize;
        }

        void btnAddFile_Click(object sender, EventArgs e)
        {
			if(folderBrowseDlg.ShowDialog(this)==DialogResult.OK)
			{
				dlgAddPhotos dlgPhotos=new dlgAddPhotos(folderBrowseDlg.SelectedPath);
				if(dlgPhotos.ShowDialog()==DialogResult.OK)
				{
					string sTagName=dlgPhotos.TagName;
					int nCount=dlgPhotos.ImageFileList.Count;

					for(int i=0; i<nCount; i++)
					{
						// Tags are numbered from 1 in list order, so tag "Beach" with three files
						// gives Beach1, Beach2 and Beach3.
						string sNewTagName=sTagName+((i+1).ToString());
						string sFileName=(string)dlgPhotos.ImageFileList[i];

						// Reads the current album for every file and needs an album to be
						// selected, because SelectedItem is null when the drop-down is empty.
						string sAlbumName=cbAlbumNames.SelectedItem.ToString();
						int nAlbumID=UserServices.GetCode(sAlbumName);
						long nInsertID=SQLiteDBHelper.AddPhotoToLocker(nAlbumID, sNewTagName, sFileName);
						// Only rows the store accepted, with an ID greater than 0, are added to
						// the list; failed files are skipped without a message.
						if(nInsertID>0)
						{
							ListViewItem newItem=new ListViewItem(nInsertID.ToString());
							newItem.SubItems.Add(sNewTagName);
							newItem.SubItems.Add("Delete");
							lvPictures.Items.Add(newItem);
						}
					}

					this.DialogResult=DialogResult.OK;
				}
			}
        }

		/// <summary>
		/// Fills the tag box and the picture only when the helper finds the ID. Otherwise picBox
		/// keeps the null image set by the caller.
		/// </summary>
		void ShowImageFromDataBase(int nID)
		{
			byte[] imageByteArray=null;
			string sTag="";
			if(SQLiteDBHelper.GetImageInfoFromLocker(nID, ref sTag, ref imageByteArray))
			{
				txtTagName.Text=sTag;
				picBox.Image=BitmapHelper.ByteArrayToImage(imageByteArray);
			}
		}

		void lvPictures_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing the image first means that an empty selection leaves the viewer blank. The
			// photo that was shown is released.
			Image imgShown=picBox.Image;
			this.picBox.Image=null;
			if(imgShown!=null)
				imgShown.Dispose();
			int nCount=lvPictures.SelectedIndices.Count;
			if(nCount>0)
			{
				int nID=int.Parse(lvPictures.SelectedItems[0].Text);
				this.ShowImageFromDataBase(nID);
			}

			// The height leaves room for both tool strips and the status bar. With the designer
			// sizes, 480 - (57 + 39 + 24) gives 360.
			picBox.Size=new Size(splitContainer1.Panel2.ClientRectangle.Width, splitContainer1.Panel2.ClientRectangle.Height-(toolStrip1.Height+toolStrip2.Height+statusBar.Height));
			if(m_bStretched)
			{
				picBox.SizeMode=PictureBoxSizeMode.StretchImage;
				btnStretch.Checked=true;
			}
			else
			{
				picBox.SizeMode=PictureBoxSizeMode.AutoSize;
				btnStretch.Checked=false;
			}
		}

		void btnTagAs_Click(object sender, EventArgs e)
		{
			int nCount=lvPictures.SelectedIndices.Count;
			if(nCount>0)
			{
				int nID=int.Parse(lvPictures.SelectedItems[0].Text);
				// The list cell is renamed only after the store accepts the new tag, so the list
				// and the store stay in step.
				if(SQLiteDBHelper.UpdatePhotoTag(nID, txtTagName.Text))
				{
					lvPictures.SelectedItems[0].SubItems[1].Text=txtTagName.Text;
				}

			}
		}

		void btnStretch_Click(object sender, EventArgs e)
		{
			// Flips the shared display mode. Stretch docks picBox to fill the panel, and actual
			// size docks it to the top with AutoSize.
			m_bStretched=!m_bStretched;
			if(m_bStretched)
			{
				picBox.Width=splitContainer1.Panel2.ClientRectangle.Width;
				picBox.Height=splitContainer1.Panel2.ClientRectangle.Height;
				picBox.Dock=DockStyle.Fill;
				picBox.SizeMode=PictureBoxSizeMode.StretchImage;
				btnStretch.Checked=true;
			}
			else
			{
				picBox.Dock=DockStyle.Top;
				picBox.SizeMode=PictureBoxSizeMode.AutoSize;
				btnStretch.Checked=false;
			}
		}

		/// <summary>
		/// Runs when the splitter moves, and applies m_bStretched again so the picture follows the
		/// new panel width.
		/// </summary>
		void splitContainer1_Panel1_ClientSizeChanged(object sender, EventArgs e)
		{
			if(m_bStretched)
			{
				picBox.Width=splitContainer1.Panel2.ClientRectangle.Width;
				picBox.Height=splitContainer1.Panel2.ClientRectangle.Height;
				picBox.Dock=DockStyle.Fill;
				picBox.SizeMode=PictureBoxSizeMode.StretchImage;
				btnStretch.Checked=true;
			}
			else
			{
				picBox.Dock=DockStyle.Top;
				picBox.SizeMode=PictureBoxSizeMode.AutoSize;
				btnStretch.Checked=false;
			}
		}

		void btnDelete_Click(object sender, EventArgs e)
		{
			int nCount=lvPictures.SelectedIndices.Count;
			if(nCount>0)
			{
				int nID=int.Parse(lvPictures.SelectedItems[0].Text);
				// The index is captured before removal. Afterwards the previous row is selected,
				// which raises SelectedIndexChanged and shows that photo. For example, deleting
				// row 3 selects row 2. Deleting row 0 leaves nothing selected.
				int nIndex=lvPictures.SelectedItems[0].Index;
				if(SQLiteDBHelper.DeletePhotoFromLocker(nID))
				{
					lvPictures.Items.Remove(lvPictures.SelectedItems[0]);
					if(nIndex>0)
					{
						lvPictures.Items[nIndex-1].Selected=true;
					}
				}
			}
		}

		/// <summary>
		/// A click on a row's Delete button deletes that row as the Delete toolbar button does.
		/// A click below the last row gives -1.
		/// </summary>
		void lvPictures_ListViewExBeforeItemDelete(int nItem)
		{
			if(nItem>=0)
			{
				lvPictures.Items[nItem].Selected=true;
				btnDelete_Click(lvPictures, EventArgs.Empty);
			}
		}

		void btnExtractPhoto_Click(object sender, EventArgs e)
		{
			byte[] imageByteArray=null;
			string sTag="";
			int nCount=lvPictures.SelectedIndices.Count;
			if(nCount>0)
			{
				int nID=int.Parse(lvPictures.SelectedItems[0].Text);

				// The photo is read before the save dialog opens, and only the chosen file name is
				// passed to Image.Save.
				if(SQLiteDBHelper.GetImageInfoFromLocker(nID, ref sTag, ref imageByteArray))
				{
					if(saveFileDlg.ShowDialog()==DialogResult.OK)
					{
						Image img=BitmapHelper.ByteArrayToImage(imageByteArray);
						img.Save(saveFileDlg.FileName);
					}
				}
			}
		}

		void btnManageAlbum_Click(object sender, EventArgs e)
		{
			dlgManageAlbum dlgAlbum=new dlgManageAlbum();
			// The dialog result is ignored and the drop-down is always reloaded, which also
			// reloads the first album's photos.
			dlgAlbum.ShowDialog();
			LoadDropDownAlbumList();
			EnableDisable();
		}

		void btnExtractAlbum_Click(object sender, EventArgs e)
		{
            folderBrowseDlg.ShowNewFolderButton=true;
            folderBrowseDlg.RootFolder=Environment.SpecialFolder.MyComputer;
            
            if(folderBrowseDlg.ShowDialog(this)==DialogResult.OK)
			{
				string sFolderPath=folderBrowseDlg.SelectedPath;

				string sAlbumName=cbAlbumNames.SelectedItem.ToString();
				int nAlbumID=UserServices.GetCode(sAlbumName);

				// Needs a selected album. Writing the files into the chosen folder is left
				// entirely to ExtractAllImages.
				SQLiteDBHelper.ExtractAllImages(nAlbumID, sFolderPath);
			}
		}

		/// <summary>
		/// Opens its own connection to the vault file. The album ID is an int, so putting it into
		/// the query text cannot change the SQL. ImageID is read as long because SQLite returns
		/// integer columns as Int64, and the casts expect a non-null integer ID and a text tag.
		/// </summary>
		void LoadPhotoAlbum(int nAlbumID)
		{
			string sPath=Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
			string sQuery="select ImageID, ImageTag from tblPictures where AlbumID="+nAlbumID.ToString();
			SQLiteConnection cnn=new SQLiteConnection("data source="+sPath);
			cnn.Open();
			SQLiteCommand cmd=new SQLiteCommand(sQuery, cnn);
			SQLiteDataReader sqlReader=cmd.ExecuteReader();
			lvPictures.Items.Clear();
			while(sqlReader.Read())
			{
				long nID=(long)sqlReader["ImageID"];
				string sTagName=(string)sqlReader["ImageTag"];
				ListViewItem newItem=new ListViewItem(nID.ToString());
				newItem.SubItems.Add(sTagName);
				newItem.SubItems.Add("Delete");
				lvPictures.Items.Add(newItem);
			}
			cnn.Close();
			cnn.Dispose();
		}

		/// <summary>
		/// Changing the album replaces the whole list. The value passed on is the bracketed label
		/// built in LoadDropDownAlbumList.
		/// </summary>
		void cbAlbumNames_SelectedIndexChanged(object sender, EventArgs e)
		{
			string sAlbumName=cbAlbumNames.SelectedItem.ToString();
			int nAlbumID=UserServices.GetCode(sAlbumName);

			LoadPhotoAlbum(nAlbumID);
		}

		void btnChangePasswd_Click(object sender, EventArgs e)
		{
			dlgChangePassword dlg=new dlgChangePassword();
			dlg.ShowDialog();
		}


		/// <summary>
		/// The display mode that the stretch toggle, the resize handlers and selection changes
		/// all read. Load sets it to true.
		/// </summary>
		private bool m_bStretched;
		private System.Windows.Forms.FolderBrowserDialog folderBrowseDlg;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnAddFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.OpenFileDialog openFileDlg;
		private System.Windows.Forms.StatusStrip statusBar;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
		private System.Windows.Forms.ToolStripStatusLabel toolStripFileName;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripLabel lblAlbumName;
		private System.Windows.Forms.PictureBox picBox;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton btnStretch;
		private System.Windows.Forms.ToolStripTextBox txtTagName;
		private System.Windows.Forms.ToolStripButton btnTagAs;
		private System.Windows.Forms.ToolStripLabel lblID;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.ToolStripButton btnExtractAlbum;
		private System.Windows.Forms.ToolStripButton btnExtractPhoto;
		private System.Windows.Forms.SaveFileDialog saveFileDlg;
		private System.Windows.Forms.ToolStripComboBox cbAlbumNames;
		private System.Windows.Forms.ToolStripLabel lblAlbum;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnManageAlbum;
		private PhotoLocker.ListViewEx lvPictures;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton btnChangePasswd;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainPhotoLocker));
            this.folderBrowseDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnManageAlbum = new System.Windows.Forms.ToolStripButton();
            this.lblAlbum = new System.Windows.Forms.ToolStripLabel();
            this.cbAlbumNames = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblAlbumName = new System.Windows.Forms.ToolStripLabel();
            this.btnExtractAlbum = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChangePasswd = new System.Windows.Forms.ToolStripButton();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnStretch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.txtTagName = new System.Windows.Forms.ToolStripTextBox();
            this.btnTagAs = new System.Windows.Forms.ToolStripButton();
            this.lblID = new System.Windows.Forms.ToolStripLabel();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnExtractPhoto = new System.Windows.Forms.ToolStripButton();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.lvPictures = new PhotoLocker.ListViewEx(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowseDlg
            // 
            this.folderBrowseDlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnManageAlbum,
            this.lblAlbum,
            this.cbAlbumNames,
            this.toolStripSeparator3,
            this.btnAddFile,
            this.toolStripSeparator1,
            this.lblAlbumName,
            this.btnExtractAlbum,
            this.toolStripSeparator4,
            this.btnChangePasswd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(968, 57);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnManageAlbum
            // 
            this.btnManageAlbum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnManageAlbum.Image = ((System.Drawing.Image)(resources.GetObject("btnManageAlbum.Image")));
            this.btnManageAlbum.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnManageAlbum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnManageAlbum.Name = "btnManageAlbum";
            this.btnManageAlbum.Size = new System.Drawing.Size(52, 54);
            this.btnManageAlbum.Text = "Manage Album";
            this.btnManageAlbum.Click += new System.EventHandler(this.btnManageAlbum_Click);
            // 
            // lblAlbum
            // 
            this.lblAlbum.Name = "lblAlbum";
            this.lblAlbum.Size = new System.Drawing.Size(64, 54);
            this.lblAlbum.Text = "Album : ";
            // 
            // cbAlbumNames
            // 
            this.cbAlbumNames.DropDownHeight = 300;
            this.cbAlbumNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlbumNames.IntegralHeight = false;
            this.cbAlbumNames.Name = "cbAlbumNames";
            this.cbAlbumNames.Size = new System.Drawing.Size(160, 57);
            this.cbAlbumNames.SelectedIndexChanged += new System.EventHandler(this.cbAlbumNames_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 57);
            // 
            // btnAddFile
            // 
            this.btnAddFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddFile.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFile.Image")));
            this.btnAddFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(52, 54);
            this.btnAddFile.Text = "Add photo to album";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 57);
            // 
            // lblAlbumName
            // 
            this.lblAlbumName.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblAlbumName.AutoSize = false;
            this.lblAlbumName.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlbumName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAlbumName.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblAlbumName.Name = "lblAlbumName";
            this.lblAlbumName.Size = new System.Drawing.Size(300, 54);
            this.lblAlbumName.Text = "PhotoLocker";
            this.lblAlbumName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExtractAlbum
            // 
            this.btnExtractAlbum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExtractAlbum.Image = ((System.Drawing.Image)(resources.GetObject("btnExtractAlbum.Image")));
            this.btnExtractAlbum.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExtractAlbum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExtractAlbum.Name = "btnExtractAlbum";
            this.btnExtractAlbum.Size = new System.Drawing.Size(52, 54);
            this.btnExtractAlbum.Text = "Extract Album";
            this.btnExtractAlbum.Click += new System.EventHandler(this.btnExtractAlbum_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 57);
            // 
            // btnChangePasswd
            // 
            this.btnChangePasswd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChangePasswd.Image = ((System.Drawing.Image)(resources.GetObject("btnChangePasswd.Image")));
            this.btnChangePasswd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnChangePasswd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangePasswd.Name = "btnChangePasswd";
            this.btnChangePasswd.Size = new System.Drawing.Size(52, 54);
            this.btnChangePasswd.Text = "Change Password";
            this.btnChangePasswd.Click += new System.EventHandler(this.btnChangePasswd_Click);
            // 
            // openFileDlg
            // 
            this.openFileDlg.DefaultExt = "ivdb";
            this.openFileDlg.FileName = "openFileDialog1";
            this.openFileDlg.Filter = "Album Files (*.album) | *.album";
            this.openFileDlg.Title = "Open Album File";
            // 
            // statusBar
            // 
            this.statusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus,
            this.toolStripFileName});
            this.statusBar.Location = new System.Drawing.Point(0, 537);
            this.statusBar.Name = "statusBar";
            this.statusBar.Padding = new System.Windows.Forms.Padding(1, 0, 20, 0);
            this.statusBar.Size = new System.Drawing.Size(968, 24);
            this.statusBar.TabIndex = 14;
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.toolStripStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(747, 18);
            this.toolStripStatus.Spring = true;
            // 
            // toolStripFileName
            // 
            this.toolStripFileName.AutoSize = false;
            this.toolStripFileName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripFileName.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.toolStripFileName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripFileName.Name = "toolStripFileName";
            this.toolStripFileName.Size = new System.Drawing.Size(200, 18);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 57);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvPictures);
            this.splitContainer1.Panel1.ClientSizeChanged += new System.EventHandler(this.splitContainer1_Panel1_ClientSizeChanged);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.picBox);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.ClientSizeChanged += new System.EventHandler(this.splitContainer1_Panel2_ClientSizeChanged);
            this.splitContainer1.Size = new System.Drawing.Size(968, 480);
            this.splitContainer1.SplitterDistance = 184;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 15;
            // 
            // picBox
            // 
            this.picBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBox.Location = new System.Drawing.Point(0, 39);
            this.picBox.Margin = new System.Windows.Forms.Padding(4);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(779, 197);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBox.TabIndex = 15;
            this.picBox.TabStop = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStretch,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.txtTagName,
            this.btnTagAs,
            this.lblID,
            this.btnDelete,
            this.btnExtractPhoto});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(779, 39);
            this.toolStrip2.TabIndex = 14;
            this.toolStrip2.Text = "                                                         ";
            // 
            // btnStretch
            // 
            this.btnStretch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStretch.Image = ((System.Drawing.Image)(resources.GetObject("btnStretch.Image")));
            this.btnStretch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStretch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStretch.Name = "btnStretch";
            this.btnStretch.Size = new System.Drawing.Size(36, 36);
            this.btnStretch.Text = "Stretch";
            this.btnStretch.Click += new System.EventHandler(this.btnStretch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(59, 36);
            this.toolStripLabel2.Text = "Tag As :";
            // 
            // txtTagName
            // 
            this.txtTagName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.Size = new System.Drawing.Size(132, 39);
            // 
            // btnTagAs
            // 
            this.btnTagAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTagAs.Image = ((System.Drawing.Image)(resources.GetObject("btnTagAs.Image")));
            this.btnTagAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTagAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTagAs.Name = "btnTagAs";
            this.btnTagAs.Size = new System.Drawing.Size(36, 36);
            this.btnTagAs.Text = "Tag";
            this.btnTagAs.Click += new System.EventHandler(this.btnTagAs_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = false;
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(100, 35);
            this.lblID.Text = "ID";
            this.lblID.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(36, 36);
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExtractPhoto
            // 
            this.btnExtractPhoto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExtractPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExtractPhoto.Image = ((System.Drawing.Image)(resources.GetObject("btnExtractPhoto.Image")));
            this.btnExtractPhoto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExtractPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExtractPhoto.Name = "btnExtractPhoto";
            this.btnExtractPhoto.Size = new System.Drawing.Size(36, 36);
            this.btnExtractPhoto.Text = "Extract";
            this.btnExtractPhoto.Click += new System.EventHandler(this.btnExtractPhoto_Click);
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.DefaultExt = "jpg";
            this.saveFileDlg.Filter = "Album Files (*.jpg) | *.jpg";
            // 
            // lvPictures
            // 
            this.lvPictures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPictures.FullRowSelect = true;
            this.lvPictures.GridLines = true;
            this.lvPictures.HeaderBackColor = System.Drawing.Color.Maroon;
            this.lvPictures.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.lvPictures.HeaderTextColor = System.Drawing.Color.White;
            this.lvPictures.HideSelection = false;
            this.lvPictures.Location = new System.Drawing.Point(0, 0);
            this.lvPictures.Margin = new System.Windows.Forms.Padding(4);
            this.lvPictures.Name = "lvPictures";
            this.lvPictures.Size = new System.Drawing.Size(184, 480);
            this.lvPictures.TabIndex = 0;
            this.lvPictures.UseCompatibleStateImageBehavior = false;
            this.lvPictures.View = System.Windows.Forms.View.Details;
            this.lvPictures.SelectedIndexChanged += new System.EventHandler(this.lvPictures_SelectedIndexChanged);
            this.lvPictures.ListViewExBeforeItemDelete += new PhotoLocker.ListViewExBeforeItemDeleteHandler(this.lvPictures_ListViewExBeforeItemDelete);
            // 
            // frmMainPhotoLocker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmMainPhotoLocker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Photo Locker";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMainPhotoLocker_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
