/*
 * Stores albums, photo blobs and one administrator login in a SQLite file named PhotoLocker.lockr
 * in the Data folder under the application's startup path. Every method rebuilds that path, opens
 * its own connection, runs one or two statements and closes it, so no connection or state is
 * shared between calls. CreateLockerFile lays down the three tables and seed rows;
 * AddUpdateAlbumName and AddPhotoToLocker call it themselves when the file is missing, while
 * GetDataRows, UpdatePhotoTag and DeletePhotoFromLocker report a missing file instead. Most
 * failures are caught and turned into a message box or strMsg plus a false, null or 0 result.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


namespace PhotoLocker
{
    public static class SQLiteDBHelper
    {
        /// <summary>
        /// Returns true without touching the file when it already exists, so an existing file's
        /// tables are never checked. Any failure while creating or seeding is shown in a message
        /// box and gives false; a file created before the failing step stays on disk and later
        /// calls treat it as existing.
        /// </summary>
        public static bool CreateLockerFile()
        {
            bool bRet = true;

            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");

            if (false == File.Exists(strPath))
            {
                try
                {
                    SQLiteConnection.CreateFile(strPath);
                    SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                    c.Open();

                    string strSql = "CREATE TABLE IF NOT EXISTS tblAlbums ([AlbumID] INTEGER PRIMARY KEY, [AlbumName] NVARCHAR(40) NOT NULL)";
                    SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                    cmd.ExecuteNonQuery();

                    strSql = "CREATE TABLE IF NOT EXISTS tblPictures ([ImageID] INTEGER PRIMARY KEY, [AlbumID] INTEGER, [ImageTag] NVARCHAR(40) NOT NULL, [ImagePic] BLOB NULL)";
                    cmd = new SQLiteCommand(strSql, c);
                    cmd.ExecuteNonQuery();

                    strSql = "CREATE TABLE IF NOT EXISTS tblUsers ([UserSN] INTEGER  PRIMARY KEY, UserID NVARCHAR(20) NOT NULL UNIQUE, [Passwd] NVARCHAR(32) NOT NULL)";
                    cmd = new SQLiteCommand(strSql, c);
                    cmd.ExecuteNonQuery();

                    // The single login row is UserID 'Administrator' with the MD5 hex of "admin";
                    // ChangeUserPassword and AuthenticateUser both match on that UserID.
                    string strEncPass = UserServices.GetMd5Hash("admin");
                    strSql = "INSERT INTO tblUsers(UserID, Passwd) values (@UserID, @Passwd)";
                    SQLiteCommand cmd2 = new SQLiteCommand(strSql, c);
                    cmd2.Parameters.Add(new SQLiteParameter("@UserID", "Administrator"));
                    cmd2.Parameters.Add(new SQLiteParameter("@Passwd", strEncPass));
                    cmd2.ExecuteNonQuery();

                    // As the first row of an empty table, this album gets AlbumID 1 from the
                    // INTEGER PRIMARY KEY.
                    strSql = "INSERT INTO tblAlbums(AlbumName) values (@AlbumName)";
                    SQLiteCommand cmd3 = new SQLiteCommand(strSql, c);
                    cmd3.Parameters.Add(new SQLiteParameter("@AlbumName", "My Album"));
                    cmd3.ExecuteNonQuery();

                    c.Close();
                    c.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed while working with database [" + ex.Message + "]");
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Runs the caller's SQL text as given and returns the rows of a new DataTable. A missing
        /// file gives a message box and null; a query or connection error gives null with the
        /// exception text in strMsg and no message box; on success strMsg is left unchanged.
        /// </summary>
        public static DataRowCollection GetDataRows(string strQuery, ref string strMsg)
        {
            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
            if (false == File.Exists(strPath))
            {
                MessageBox.Show("Failed Locker does not exist");
                return null;
            }

            DataTable dtbl = null;

            try
            {
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);

                c.Open();
                SQLiteDataAdapter da = new SQLiteDataAdapter(strQuery, c);
                dtbl = new DataTable();
                da.Fill(dtbl);
                da.Dispose();
                c.Close();
                c.Dispose();
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                dtbl = null;
            }
            return dtbl == null ? null : dtbl.Rows;
        }

        /// <summary>
        /// Only the row whose stored hash equals the hash of strCurPass is updated, so a wrong
        /// current password affects zero rows rather than throwing. strMsg ends holding one of
        /// three texts (success, mismatch or the caught error), and the result is true only when a
        /// row changed.
        /// </summary>
        public static bool ChangeUserPassword(string strCurPass, string strNewPass, ref string strMsg)
        {
            int nAffected = 0;
            strMsg = "Password changed successfully";

            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");

            try
            {
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();

                string strEncCurPass = UserServices.GetMd5Hash(strCurPass);
                string strEncNewPass = UserServices.GetMd5Hash(strNewPass);

                string strSql = "update tblUsers set Passwd=@NewPasswd where UserID='Administrator' and Passwd=@CurPasswd";

                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@NewPasswd", strEncNewPass));
                cmd.Parameters.Add(new SQLiteParameter("@CurPasswd", strEncCurPass));
                nAffected = cmd.ExecuteNonQuery();
                c.Close();
                c.Dispose();

                if(0 == nAffected)
                {
                    strMsg = "Old password does not match, Password not changed";
                }
            }
            catch (Exception ex)
            {
                strMsg = "Failed while changing password [" + ex.Message + "]";
                nAffected = 0;
            }

            return (nAffected > 0) ? true : false;
        }

        /// <summary>
        /// Succeeds when at least one Administrator row holds the MD5 hex of strPass; only HasRows
        /// is checked and no column is read. An exception, such as a query against a file without
        /// tblUsers, is shown and gives false.
        /// </summary>
        public static bool AuthenticateUser(string strPass) 
        {
            bool bRet;

            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");

            try
            {
                bRet = true;
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();

                string strEncPass = UserServices.GetMd5Hash(strPass);
                string strSql = "select * from tblUsers where UserID='Administrator' and Passwd=@Passwd";

                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@Passwd", strEncPass));
                SQLiteDataReader rdr = cmd.ExecuteReader();
                bRet = rdr.HasRows;
                rdr.Close();
                c.Close();
                c.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed while authenticating [" + ex.Message + "]");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Upserts by AlbumID: a count of zero inserts a row with the given ID, otherwise only the
        /// name is updated. For example, ID 5 on a table holding only album 1 inserts album 5, and
        /// a second call with ID 5 renames it.
        /// </summary>
        public static bool AddUpdateAlbumName(int nAlbumID, string strAlbumName)
        {
            bool bRet = true;
            int nRowCnt = 0;
            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");

            if (false == File.Exists(strPath))
            {
                CreateLockerFile();
            }

            try
            {
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();

                string strSql = "select count(*) from tblAlbums where AlbumID=@AlbumID";
                SQLiteCommand cmd1 = new SQLiteCommand(strSql, c);
                cmd1.Parameters.Add(new SQLiteParameter("@AlbumID", nAlbumID));
                object val = cmd1.ExecuteScalar();
                
                if (val != null)
                {
                    // If the scalar cannot be parsed, nRowCnt stays 0 and the insert path is
                    // taken.
                    int.TryParse(val.ToString(), out nRowCnt);
                }
                cmd1.Dispose();

                strSql = nRowCnt == 0 ? "insert into tblAlbums(AlbumID, AlbumName) values(@AlbumID, @AlbumName)" :
                                       "update tblAlbums set AlbumName=@AlbumName where AlbumID=@AlbumID";

                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@AlbumID", nAlbumID));
                cmd.Parameters.Add(new SQLiteParameter("@AlbumName", strAlbumName));
                cmd.ExecuteNonQuery();
                c.Close();
                c.Dispose();
            }
            catch (Exception ex)
            {
                // The add or update wording follows nRowCnt, which is still 0 if the failure came
                // before the count, so such errors are reported as adding.
                MessageBox.Show((nRowCnt == 0 ? "Failed while adding album [" : "Failed while updating album [") + ex.Message + "]");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the new ImageID from the connection's last insert rowid, or 0 when the database
        /// work fails.
        /// </summary>
        public static long AddPhotoToLocker(int nAlbumID, string strTag, string strFileName)
        {
            long nLastInsertRowId = -1;
            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");

            if (false == File.Exists(strPath))
            {
                CreateLockerFile();
            }

            // The image is loaded and re-encoded before the try, so a file that cannot be opened
            // or decoded throws to the caller instead of showing a message box. Any format Bitmap
            // can read is stored as JPEG bytes, which is why ExtractAllImages writes every photo
            // as .jpg.
            Image img = new Bitmap(strFileName);

            MemoryStream ms = new MemoryStream();

            img.Save(ms, ImageFormat.Jpeg);
            byte[] data = ms.ToArray();
            img.Dispose();
            ms.Dispose();

            try
            {
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();

                string strSql = "INSERT INTO tblPictures (AlbumID, ImageTag, ImagePic) values (@AlbumID, @ImageTag, @ImagePic)";
                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@AlbumID", nAlbumID));
                cmd.Parameters.Add(new SQLiteParameter("@ImageTag", strTag));
                cmd.Parameters.Add(new SQLiteParameter("@ImagePic", data));
                cmd.ExecuteNonQuery();

                nLastInsertRowId = c.LastInsertRowId;

                c.Close();
                c.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed while working with database [" + ex.Message + "]");
                nLastInsertRowId = 0;
            }
            return nLastInsertRowId;
        }

        /// <summary>
        /// Returns true only when a row with that ImageID exists; this method has no catch, so a
        /// database exception reaches the caller.
        /// </summary>
        public static bool UpdatePhotoTag(long nID, string strTag)
        {
            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
            if (false == File.Exists(strPath))
            {
                MessageBox.Show("Unable to Update Photo Information [Photo Locker database file does not exist]");
                return false;
            }

            string strSql = "update tblPictures set ImageTag=@ImageTag where ImageID=@ImageID";
            SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
            c.Open();
            SQLiteCommand cmd = new SQLiteCommand(strSql, c);
            cmd.Parameters.Add(new SQLiteParameter("@ImageTag", strTag));
            cmd.Parameters.Add(new SQLiteParameter("@ImageID", nID));
            int nAffected = cmd.ExecuteNonQuery();
            c.Close();
            c.Dispose();
            return nAffected > 0 ? true : false;
        }

        /// <summary>
        /// Returns true whenever the delete runs, even if no row had that ImageID; false comes only
        /// from a missing file or an exception.
        /// </summary>
        public static bool DeletePhotoFromLocker(long nImgID)
        {
            bool bRet = true;
            string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
            if (false == File.Exists(strPath))
            {
                MessageBox.Show("Unable to delete Member Information [Database file does not exist]");
                return false;
            }

            try
            {
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();
                string strSql = "delete from tblPictures where ImageID=@ImageID";
                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@ImageID", nImgID));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                c.Close();
                c.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed while Deleting member [" + ex.Message + "]");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Fills strTag and arrByte from the photo with the given ID. strTag is reset to an empty
        /// string first, while arrByte keeps whatever the caller passed when no row matches, and
        /// the result is still true in that case. A NULL ImagePic fails the byte[] cast, which is
        /// caught and gives false.
        /// </summary>
        public static bool GetImageInfoFromLocker(int nImgID, ref string strTag, ref byte[] arrByte)
        {
            bool bRet = true;

            try
            {
                string strSql = "select ImagePic, ImageTag from tblPictures where ImageID=@ImageID";

                strTag = "";
                string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@ImageID", nImgID));
                SQLiteDataReader rdr = cmd.ExecuteReader();

                if (rdr.Read())
                {
                    arrByte = (byte[])rdr["ImagePic"];
                    strTag = (string) rdr["ImageTag"];
                }

                rdr.Close();
                c.Close();
                c.Dispose();
                bRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed while Deleting member [" + ex.Message + "]");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes each photo of the album to strDestFolder as a .jpg named from its tag; an album
        /// with no photos writes nothing and returns true. File.WriteAllBytes replaces any
        /// same-named file already in the folder, and an exception partway leaves the earlier files
        /// written and returns false.
        /// </summary>
        public static bool ExtractAllImages(int nAlbumID, string strDestFolder)
        {
            bool bRet = true;

            try
            {
                string strSql = "select * from tblPictures where AlbumID=@AlbumID";

                string strPath = System.IO.Path.Combine(Application.StartupPath, "Data", "PhotoLocker.lockr");
                SQLiteConnection c = new SQLiteConnection("data source=" + strPath);
                c.Open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, c);
                cmd.Parameters.Add(new SQLiteParameter("@AlbumID", nAlbumID));
                SQLiteDataReader rdr = cmd.ExecuteReader();
                // Case-insensitive, so tags such as "Beach" and "beach" count as the same name.
                System.Collections.Generic.HashSet<string> setNames = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);

                while (rdr.Read())
                {
                    byte[] arrByte = (byte[])rdr["ImagePic"];
                    string strTag = (string)rdr["ImageTag"];
                    // A character that no file name may hold becomes '_', so every file stays in strDestFolder,
                    // and a tag that an earlier photo of the album took gets this photo's ID, so none is overwritten.
                    string strName = string.Join("_", strTag.Split(Path.GetInvalidFileNameChars()));
                    // For example, tags "a/b" and "a:b" both become "a_b"; if the second has
                    // ImageID 17 it is written as "a_b_17.jpg".
                    if (false == setNames.Add(strName))
                        strName += "_" + rdr["ImageID"];
                    string strFilePath = Path.Combine(strDestFolder, strName + ".jpg");
                    File.WriteAllBytes(strFilePath, arrByte);
                }

                rdr.Close();
                c.Close();
                c.Dispose();
                bRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed while Deleting member [" + ex.Message + "]");
                bRet = false;
            }
            return bRet;
        }

    }
}
