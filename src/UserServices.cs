/*
 * Hashes passwords for the user table and parses strings of the form "[code]name".
 */
using System;
using System.Linq;
using System.Text;


namespace PhotoLocker
{
    public static class UserServices
    {
        /// <summary>
        /// The 16 digest bytes become 32 uppercase hex digits, two per byte via "X2", which fits
        /// the NVARCHAR(32) Passwd column. The input bytes come from Encoding.Default, so hashes of
        /// non-ASCII text depend on that encoding.
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder st = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                st.Append(data[i].ToString("X2"));
            }
            return st.ToString();                           // Return the hexadecimal string.
        }

        public static string GetName(string strItemName)
        {
            strItemName = strItemName.Trim();

            int nLen = strItemName.Length;
            int nFindPos = strItemName.IndexOf(']');
            if (nFindPos == -1)
                return "";

            // For "[3]Trip", ']' sits at 2 in a length of 7, so 7 - 2 - 1 = 4 characters give
            // "Trip"; text without ']' gives "".
            int nStrNameLen = nLen - nFindPos - 1;
            string strName = strItemName.Substring(nFindPos + 1, nStrNameLen);

            return strName;
        }

        public static int GetCode(string strItemName)
        {

            strItemName = strItemName.Trim();

            int nFindPos = strItemName.IndexOf('[');
            if (nFindPos == -1)
                return -1;

            int nFindPos2 = strItemName.IndexOf(']');
            if (nFindPos2 == -1)
                return -1;

            if (nFindPos2 < nFindPos)
                return -1;

            int nStrLen = strItemName.Length;
            // The checks above ensure '[' precedes ']'; "[]" is then rejected here, and text
            // between them that int.Parse rejects, such as "[x]", also gives -1.
            if (nStrLen < 3)
                return -1;

            string strCode = strItemName.Substring(nFindPos + 1, nFindPos2 - nFindPos - 1);

            int nCode = -1;

            try
            {
                nCode = int.Parse(strCode);
            }
            catch (Exception)
            {
                return nCode;
            }

            return nCode;
        }
    }
}
