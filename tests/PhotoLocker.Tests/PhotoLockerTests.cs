/*
 * Drives the PhotoLocker forms and SQLiteDBHelper end to end under xUnit. Each test rebuilds the
 * vault beside the exe through NewVault and writes photo folders of known widths, so a stored
 * image can be identified by Image.Width. Private fields and handlers of the forms are reached by
 * reflection through Field and Click. WithDialogs drives modal dialogs from a WinForms timer while
 * a handler blocks. Rows, Albums and StoredTags read back the list view, the album drop-down and
 * tblPictures for comparison.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test works on the one vault beside the exe, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotoLocker.Tests
{
	public class PhotoLockerTests
	{
		static string NewVault()
		{
			// Deleting the file before CreateLockerFile makes every test start from a freshly
			// created vault at this path.
			string sPath=Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
			Directory.CreateDirectory(Path.GetDirectoryName(sPath));
			File.Delete(sPath);
			Assert.True(SQLiteDBHelper.CreateLockerFile());
			return sPath;
		}

		/// <summary>
		/// An empty folder of that name beside the exe.
		/// </summary>
		static string NewFolder(string sName)
		{
			string sFolder=Path.Combine(Application.StartupPath, "Work", sName);
			// Deleted recursively so that files left by an earlier test, such as extracted photos,
			// can't affect the next one.
			if(Directory.Exists(sFolder))
				Directory.Delete(sFolder, true);
			Directory.CreateDirectory(sFolder);
			return sFolder;
		}

		/// <summary>
		/// A folder with three photos of widths 10, 20 and 30 and a text file.
		/// </summary>
		static string PhotoFolder()
		{
			string sFolder=NewFolder("Photos");
			// Widths 10, 20 and 30 with equal height let a test tell which source file an image
			// came from.
			new Bitmap(10, 8).Save(Path.Combine(sFolder, "a.jpg"), ImageFormat.Jpeg);
			new Bitmap(20, 8).Save(Path.Combine(sFolder, "b.png"), ImageFormat.Png);
			new Bitmap(30, 8).Save(Path.Combine(sFolder, "c.bmp"), ImageFormat.Bmp);
			// The text file exercises the extension filter, so dlgAddPhotos offers only three of
			// the four files.
			File.WriteAllText(Path.Combine(sFolder, "notes.txt"), "notes");
			return sFolder;
		}

		static string[] StoreThreePhotos()
		{
			// Dropping .txt and ordering by path gives a.jpg, b.png, c.bmp. They are stored in
			// album 1 as Beach1, Beach2 and Beach3, which the later assertions see as IDs 1, 2 and
			// 3.
			string[] arrFiles=Directory.GetFiles(PhotoFolder(), "*.*").Where(s => !s.EndsWith(".txt")).OrderBy(s => s).ToArray();
			for(int i=0; i<arrFiles.Length; i++)
				SQLiteDBHelper.AddPhotoToLocker(1, "Beach"+(i+1), arrFiles[i]);
			return arrFiles;
		}

		static frmMainPhotoLocker ShowMain()
		{
			frmMainPhotoLocker frm=new frmMainPhotoLocker();
			frm.Show();
			// Runs the messages queued by showing the form before the test inspects its controls.
			Application.DoEvents();
			return frm;
		}

		static T Field<T>(object obj, string sName)
		{
			// Reads a non-public instance field of the object's runtime type by name, such as the
			// controls the designer code creates.
			return (T)obj.GetType().GetField(sName, BindingFlags.NonPublic|BindingFlags.Instance).GetValue(obj);
		}

		static void Click(object obj, string sHandler)
		{
			// Calls the handler directly with a null sender and empty args, then runs any messages
			// the handler queued.
			obj.GetType().GetMethod(sHandler, BindingFlags.NonPublic|BindingFlags.Instance).Invoke(obj, new object[] { null, EventArgs.Empty });
			Application.DoEvents();
		}

		/// <summary>
		/// Runs a click that opens modal dialogs and hands each one, once it has handled what it
		/// has queued on opening, to drive.
		/// </summary>
		static void WithDialogs(Action click, Action<Form> drive)
		{
			// A WinForms timer ticks on the UI thread, so it still fires while click() is blocked
			// inside a modal dialog's message loop.
			Timer tmr=new Timer();
			tmr.Interval=50;
			tmr.Tick+=(s, e) =>
			{
				// Only a visible modal form matches; the main form is shown modelessly.
				Form dlg=Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
				if(dlg!=null)
				{
					// Stopping while drive runs keeps a nested tick from re-entering, since drive
					// and DoEvents pump messages. Restarting afterwards lets a second dialog
					// opened by the same click be handled too.
					tmr.Stop();
					Application.DoEvents();
					drive(dlg);
					tmr.Start();
				}
			};
			tmr.Start();
			click();
			// Reached only once click() returns, i.e. after every dialog it opened has closed.
			tmr.Dispose();
			Application.DoEvents();
		}

		static string[] Rows(frmMainPhotoLocker frm)
		{
			// Joins each row's sub-item texts with spaces, giving strings such as "1 Beach1
			// Delete".
			return Field<ListViewEx>(frm, "lvPictures").Items.Cast<ListViewItem>()
				.Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToArray();
		}

		static string[] Albums(frmMainPhotoLocker frm)
		{
			return Field<ToolStripComboBox>(frm, "cbAlbumNames").Items.Cast<string>().ToArray();
		}

		static string[] StoredTags()
		{
			string sMsg="";
			// Ordering by ImageID keeps the tags in the order of their IDs.
			return SQLiteDBHelper.GetDataRows("select ImageTag from tblPictures order by ImageID", ref sMsg).Cast<DataRow>().Select(row => (string)row[0]).ToArray();
		}

		[Fact]
		public void NewVaultHoldsMyAlbumAndTheAdministrator()
		{
			NewVault();
			// Finalising earlier objects first keeps handles from closing during the count.
			// /proc/self/fd lists this process's open file descriptors on Linux.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			int nOpenFiles=Directory.GetFiles("/proc/self/fd").Length;
			string sMsg="";
			// Single also asserts that the new vault holds exactly one album row.
			DataRow row=SQLiteDBHelper.GetDataRows("Select * from tblAlbums", ref sMsg).Cast<DataRow>().Single();
			Assert.Equal("1 My Album", row["AlbumID"]+" "+row["AlbumName"]);
			// Reading the rows leaves the vault file closed.
			Assert.Equal(nOpenFiles, Directory.GetFiles("/proc/self/fd").Length);
			Assert.True(SQLiteDBHelper.AuthenticateUser("admin"));
			// The check is case-sensitive: "Admin" fails where "admin" passes.
			Assert.False(SQLiteDBHelper.AuthenticateUser("Admin"));
		}

		[Fact]
		public void ChangePasswordNeedsTheCurrentOne()
		{
			NewVault();
			string sMsg="";
			Assert.False(SQLiteDBHelper.ChangeUserPassword("wrong", "s3cret", ref sMsg));
			Assert.Equal("Old password does not match, Password not changed", sMsg);
			// A failed change leaves the old password working.
			Assert.True(SQLiteDBHelper.AuthenticateUser("admin"));

			Assert.True(SQLiteDBHelper.ChangeUserPassword("admin", "s3cret", ref sMsg));
			Assert.Equal("Password changed successfully", sMsg);
			Assert.True(SQLiteDBHelper.AuthenticateUser("s3cret"));
			Assert.False(SQLiteDBHelper.AuthenticateUser("admin"));
		}

		[Fact]
		public void AddPhotoStoresEveryChosenImageUnderANumberedTag()
		{
			NewVault();
			int nOffered=0;
			using(frmMainPhotoLocker frm=ShowMain())
			{
				// Preset so that the folder choice yields the photo folder.
				Field<FolderBrowserDialog>(frm, "folderBrowseDlg").SelectedPath=PhotoFolder();
				WithDialogs(() => Click(frm, "btnAddFile_Click"), dlg =>
				{
					if(dlg is dlgAddPhotos)
					{
						// Three files are offered because notes.txt is filtered out.
						nOffered=Field<CheckedListBox>(dlg, "lstImageFiles").Items.Count;
						Field<TextBox>(dlg, "txtTagName").Text="Beach";
						Click(dlg, "btnOK_Click");
					}
					else
						dlg.DialogResult=DialogResult.OK;
				});
				Assert.Equal(3, nOffered);
				// Each photo is stored under the typed tag plus its 1-based position, in file
				// order.
				Assert.Equal(new[] { "1 Beach1 Delete", "2 Beach2 Delete", "3 Beach3 Delete" }, Rows(frm));
				Assert.Equal(new[] { "Beach1", "Beach2", "Beach3" }, StoredTags());
			}
		}

		[Fact]
		public void AddPhotosLeavesOutTheUncheckedFiles()
		{
			string sFolder=PhotoFolder();
			dlgAddPhotos dlg=new dlgAddPhotos(sFolder);
			// Index 1 is b.png, because the list is sorted a, b, c.
			Field<CheckedListBox>(dlg, "lstImageFiles").SetItemChecked(1, false);
			Click(dlg, "btnOK_Click");
			Assert.Equal(new[] { Path.Combine(sFolder, "a.jpg"), Path.Combine(sFolder, "c.bmp") }, dlg.ImageFileList.Cast<string>());
		}

		[Fact]
		public void SelectingARowShowsItsPhotoAndTag()
		{
			NewVault();
			StoreThreePhotos();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				// Row 1 is Beach2, stored from the 20-pixel-wide b.png.
				Field<ListViewEx>(frm, "lvPictures").Items[1].Selected=true;
				Application.DoEvents();
				Assert.Equal("Beach2", Field<ToolStripTextBox>(frm, "txtTagName").Text);
				Assert.Equal(20, Field<PictureBox>(frm, "picBox").Image.Width);
			}
		}

		[Fact]
		public void TagAsRenamesTheRowAndTheStoredPhoto()
		{
			NewVault();
			StoreThreePhotos();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				Field<ListViewEx>(frm, "lvPictures").Items[1].Selected=true;
				Application.DoEvents();
				Field<ToolStripTextBox>(frm, "txtTagName").Text="Wave";
				Click(frm, "btnTagAs_Click");
				Assert.Equal("2 Wave Delete", Rows(frm)[1]);
				Assert.Equal(new[] { "Beach1", "Wave", "Beach3" }, StoredTags());
			}
		}

		[Fact]
		public void DeleteRemovesTheRowAndThePhotoAndSelectsTheRowAbove()
		{
			NewVault();
			StoreThreePhotos();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				ListViewEx lv=Field<ListViewEx>(frm, "lvPictures");
				// The last row is selected. After the delete, the row above it, index 1, must be
				// selected.
				lv.Items[2].Selected=true;
				Click(frm, "btnDelete_Click");
				Assert.Equal(new[] { "1 Beach1 Delete", "2 Beach2 Delete" }, Rows(frm));
				Assert.Equal(new[] { 1 }, lv.SelectedIndices.Cast<int>());
				Assert.Equal(new[] { "Beach1", "Beach2" }, StoredTags());
			}
		}

		[Fact]
		public void DeleteButtonColumnDeletesItsRowAndIgnoresClicksBelowTheRows()
		{
			NewVault();
			StoreThreePhotos();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				ListViewEx lv=Field<ListViewEx>(frm, "lvPictures");
				MethodInfo mouseUp=typeof(ListViewEx).GetMethod("ListViewEx_MouseUp", BindingFlags.NonPublic|BindingFlags.Instance);
				// X lands 5 pixels into the third column, the one showing "Delete". The first
				// click's Y falls 40 pixels below the last row, so nothing may be deleted.
				int nX=lv.Columns[0].Width+lv.Columns[1].Width+5;
				mouseUp.Invoke(lv, new object[] { lv, new MouseEventArgs(MouseButtons.Left, 1, nX, lv.Items[2].Bounds.Bottom+40, 0) });
				Assert.Equal(3, lv.Items.Count);

				// Y lies two pixels inside row 1, so Beach2 is deleted and row 0 becomes selected.
				mouseUp.Invoke(lv, new object[] { lv, new MouseEventArgs(MouseButtons.Left, 1, nX, lv.Items[1].Bounds.Top+2, 0) });
				Application.DoEvents();
				Assert.Equal(new[] { "1 Beach1 Delete", "3 Beach3 Delete" }, Rows(frm));
				Assert.Equal(new[] { 0 }, lv.SelectedIndices.Cast<int>());
				Assert.Equal(new[] { "Beach1", "Beach3" }, StoredTags());
			}
		}

		[Fact]
		public void ExtractPhotoSavesTheSelectedPhoto()
		{
			NewVault();
			StoreThreePhotos();
			string sFile=Path.Combine(NewFolder("Out"), "Beach3.jpg");
			using(frmMainPhotoLocker frm=ShowMain())
			{
				Field<ListViewEx>(frm, "lvPictures").Items[2].Selected=true;
				Field<SaveFileDialog>(frm, "saveFileDlg").FileName=sFile;
				// Every modal form the extract opens is accepted through its AcceptButton.
				WithDialogs(() => Click(frm, "btnExtractPhoto_Click"), dlg => dlg.AcceptButton.PerformClick());
			}
			using(Image img=Image.FromFile(sFile))
				Assert.Equal(30, img.Width);
		}

		[Fact]
		public void ExtractAlbumWritesOneTagFilePerPhotoOfTheAlbum()
		{
			NewVault();
			string[] arrFiles=StoreThreePhotos();
			// A photo in album 2, which must not appear among the album 1 files.
			SQLiteDBHelper.AddPhotoToLocker(2, "Other", arrFiles[0]);
			// A tag that another photo has, and a date tag with a slash.
			SQLiteDBHelper.AddPhotoToLocker(1, "Beach1", arrFiles[2]);
			SQLiteDBHelper.AddPhotoToLocker(1, "16/12", arrFiles[2]);
			string sFolder=NewFolder("Out");
			using(frmMainPhotoLocker frm=ShowMain())
			{
				Field<FolderBrowserDialog>(frm, "folderBrowseDlg").SelectedPath=sFolder;
				WithDialogs(() => Click(frm, "btnExtractAlbum_Click"), dlg => dlg.DialogResult=DialogResult.OK);
			}
			// After IDs 1 to 3, "Other" takes ID 4, the second "Beach1" ID 5 and "16/12" ID 6. The
			// expected names show the tag clash written as Beach1_5 and the slash replaced by an
			// underscore.
			Assert.Equal(new[] { "16_12.jpg", "Beach1.jpg", "Beach1_5.jpg", "Beach2.jpg", "Beach3.jpg" }, Directory.GetFileSystemEntries(sFolder).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal));
			// Beach2.jpg must hold the 20-pixel-wide b.png.
			using(Image img=Image.FromFile(Path.Combine(sFolder, "Beach2.jpg")))
				Assert.Equal(20, img.Width);
		}

		[Fact]
		public void StretchSwitchesBetweenStretchedAndActualSize()
		{
			NewVault();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				PictureBox picBox=Field<PictureBox>(frm, "picBox");
				// The picture starts stretched, and each click switches to the other mode.
				Assert.Equal(PictureBoxSizeMode.StretchImage, picBox.SizeMode);
				Click(frm, "btnStretch_Click");
				Assert.Equal(PictureBoxSizeMode.AutoSize, picBox.SizeMode);
				Click(frm, "btnStretch_Click");
				Assert.Equal(PictureBoxSizeMode.StretchImage, picBox.SizeMode);
			}
		}

		/// <summary>
		/// Passing -1 as nSelect clears the list selection, as used before Add.
		/// </summary>
		static void ManageAlbum(frmMainPhotoLocker frm, int nSelect, string sAlbumName, string sHandler)
		{
			WithDialogs(() => Click(frm, "btnManageAlbum_Click"), dlg =>
			{
				Field<ListBox>(dlg, "lstAlbums").SelectedIndex=nSelect;
				Field<TextBox>(dlg, "txtAlbumName").Text=sAlbumName;
				Click(dlg, sHandler);
			});
		}

		[Fact]
		public void ManageAlbumAddsAnAlbumWithTheNextIdAndRenamesTheChosenOne()
		{
			NewVault();
			using(frmMainPhotoLocker frm=ShowMain())
			{
				ManageAlbum(frm, -1, "Holiday", "btnAdd_Click");
				// The new album takes ID 2, one above the largest existing ID.
				Assert.Equal(new[] { "[001]  My Album", "[002]  Holiday" }, Albums(frm));
				ManageAlbum(frm, 0, "Family", "btnRename_Click");
				Assert.Equal(new[] { "[001]  Family", "[002]  Holiday" }, Albums(frm));
			}
		}

		[Fact]
		public void EachAlbumListsOnlyItsOwnPhotos()
		{
			NewVault();
			string[] arrFiles=StoreThreePhotos();
			// Creates album 2 directly, bypassing the dialog.
			SQLiteDBHelper.AddUpdateAlbumName(2, "Holiday");
			SQLiteDBHelper.AddPhotoToLocker(2, "Trip1", arrFiles[0]);
			using(frmMainPhotoLocker frm=ShowMain())
			{
				ToolStripComboBox cbAlbumNames=Field<ToolStripComboBox>(frm, "cbAlbumNames");
				cbAlbumNames.SelectedIndex=1;
				// Trip1 has ID 4, after the three album 1 photos. Selecting index 1 lists only
				// album 2's photos.
				Assert.Equal(new[] { "4 Trip1 Delete" }, Rows(frm));
				cbAlbumNames.SelectedIndex=0;
				Assert.Equal(3, Rows(frm).Length);
			}
		}

		[Fact]
		public void AlbumButtonsWaitForAnAlbum()
		{
			string sPath=NewVault();
			// Empties tblAlbums through a separate connection, which the using block closes before
			// the main form opens.
			using(SQLiteConnection cnn=new SQLiteConnection("data source="+sPath))
			{
				cnn.Open();
				new SQLiteCommand("delete from tblAlbums", cnn).ExecuteNonQuery();
			}
			using(frmMainPhotoLocker frm=ShowMain())
			{
				// With no album, the add-file and extract-album buttons start disabled.
				Assert.False(Field<ToolStripButton>(frm, "btnAddFile").Enabled);
				Assert.False(Field<ToolStripButton>(frm, "btnExtractAlbum").Enabled);
				ManageAlbum(frm, -1, "Holiday", "btnAdd_Click");
				// With no albums the largest ID is 0, so the new album gets ID 1 and the buttons
				// become enabled.
				Assert.Equal(new[] { "[001]  Holiday" }, Albums(frm));
				Assert.True(Field<ToolStripButton>(frm, "btnAddFile").Enabled);
				Assert.True(Field<ToolStripButton>(frm, "btnExtractAlbum").Enabled);
			}
		}
	}
}
