/*
 * Writes timestamped entries to a per-day log folder, and also holds a string cipher and an
 * in-memory status feed. Each WriteLog overload holds _syncObject and moves to a new file when the
 * folder GetLogPath returns for today differs from the current file's folder. It then appends one
 * UTF-8 line and closes the file. Log flattens an exception chain into text for WriteLog(string).
 * Encrypt and Decrypt derive the same key, so Encrypt's output, once URL-decoded, decrypts back.
 * UpdateStatusMessage appends to Messages and raises StatusChangeEvent, logging any handler
 * failure.
 */
using System;
using System.Collections;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;
using System.Configuration;

namespace RMSWEBNEW
{
    /// <summary>
    /// This class writes the information included in the Exception object 
    /// to disk
    /// </summary>
    static public class LogWriter
    {        
        /// <summary>
        /// Both Encrypt and Decrypt derive their key from this, so changing it leaves earlier
        /// cipher text unreadable.
        /// </summary>
        public static string sSecKey = "<SECRET_KEY>";
        static object _syncObject = new object();
        /// <summary>
        /// Filled by the static initializer, so a missing logpath setting makes the first use of
        /// LogWriter fail.
        /// </summary>
        static string vsLogFileName = GetLogFileName();
        /// <summary>
        /// Every WriteLog overload shares this with bt and sLine, which is why each write runs
        /// under _syncObject.
        /// </summary>
        static FileStream fs;
        static byte[] bt;
        static string sLine;
        public static List<StatusMessage> Messages = new List<StatusMessage>();
        /// <summary>
        /// Returns Base64 of the Triple DES cipher text, URL-encoded for a query string. A 10-byte
        /// input pads to 16 bytes under PKCS7, giving 24 Base64 characters ending in ==, which
        /// UrlEncode writes as %3d%3d.
        /// </summary>
        public static string Encrypt(string toEncrypt)
        {
            const bool cUseHashing = true;
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);
            string key = LogWriter.sSecKey;
            if (cUseHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // cUseHashing is a constant true, so the key is the 16-byte MD5 digest of sSecKey,
                // a length TripleDES accepts.
                keyArray = hashmd5.ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
            {
                keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);
            }
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // ECB takes no IV, so Decrypt can rebuild the same transform from the key alone.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(
                                 toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return HttpUtility.UrlEncode(Convert.ToBase64String(resultArray, 0, resultArray.Length));
        }

        /// <summary>
        /// Takes plain Base64, not Encrypt's URL-encoded form; values read through
        /// Request.QueryString arrive already decoded. An empty string returns empty, while null
        /// reaches Convert.FromBase64String and throws.
        /// </summary>
        public static string Decrypt(string cipherString)
        {
            const bool cUseHashing = true;
            if (cipherString == "")
            { return ""; }
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);
            string key = LogWriter.sSecKey;
            if (cUseHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
            {
                keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);
            }
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return System.Text.UTF8Encoding.UTF8.GetString(resultArray);
        }
        static string GetLogFileName()
        {
             // hh is the 12-hour clock, so a file started at 14:05:09 is named 020509.log.
             return Path.Combine(LogWriter.GetLogPath(), DateTime.Now.ToString("hhmmss") + ".log");
        }

        /// <summary>
        /// Builds logpath/logs/dd-MM-yyyy, creating each missing folder. It runs on every write, so
        /// the first entry after midnight starts a new dated folder.
        /// </summary>
        public static string GetLogPath()
        {
            string path = ConfigurationManager.AppSettings["logpath"].ToString();
            path = Path.Combine(path, "logs");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            path = Path.Combine(path, DateTime.Now.ToString("dd-MM-yyyy"));
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            return path;
        }

        public static void WriteLog(object sender, Exception ex)
        {
            lock (_syncObject)
            {
                try
                {
                    // The stored name's folder equals the GetLogPath result it was built from
                    // until the date changes; then a file named for the current time is started.
                    if (vsLogFileName == null || Path.GetDirectoryName(vsLogFileName) != GetLogPath())
                    {
                        vsLogFileName = GetLogFileName();
                    }
                    // FileMode.Append creates the file if needed, and no handle stays open between
                    // entries.
                    fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                    // HH here is 24-hour, unlike the file name; StackTrace can hold line breaks,
                    // so one entry may span several lines.
                    sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "            " + sender.ToString() + "                    " + ex.Message + "         " + ex.StackTrace + "\r\n";
                    bt = System.Text.Encoding.UTF8.GetBytes(sLine);
                    fs.Write(bt, 0, bt.Length);
                    // If Open succeeded but Write threw, the finally closes the stream; closing
                    // twice has no effect. Nothing is caught, so I/O errors reach the caller.
                    fs.Close();
                }
                finally { if (fs != null) fs.Close(); }
            }
        }

        public static void WriteLog(string ex)
        {
            lock (_syncObject)
            {
                try
                {
                    if (vsLogFileName == null || Path.GetDirectoryName(vsLogFileName) != GetLogPath())
                    {
                        vsLogFileName = GetLogFileName();
                    }
                    fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                    // Text goes in unchanged, so the multi-line block from Log becomes one
                    // multi-line entry.
                    sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "   " + ex + "\r\n";
                    bt = System.Text.Encoding.UTF8.GetBytes(sLine);
                    fs.Write(bt, 0, bt.Length);
                    fs.Close();
                }
                finally { if (fs != null) fs.Close(); }
            }
        }

        public static void WriteLog(Exception ex)
        {
            lock (_syncObject)
            {
                try
                {
                    if (vsLogFileName == null || Path.GetDirectoryName(vsLogFileName) != GetLogPath())
                    {
                        vsLogFileName = GetLogFileName();
                    }
                    fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                    sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "                    " + ex.Message + "         " + ex.StackTrace + "\r\n";
                    bt = System.Text.Encoding.UTF8.GetBytes(sLine);
                    fs.Write(bt, 0, bt.Length);
                    fs.Close();
                }
                finally { if (fs != null) fs.Close(); }
            }
        }

        // Outputs the exception together with all of its inner exceptions
        public static void Log(Exception exception)
        {
            StringBuilder str = new StringBuilder();

            // Output the type of exception
            str.Append("Exception Type" +
                        Environment.NewLine);
            str.Append(exception.GetType().Name);
            str.Append(Environment.NewLine +
                        Environment.NewLine);

            // Output the Message
            str.Append("Message" +
                        Environment.NewLine);
            str.Append(exception.Message +
                        Environment.NewLine +
                        Environment.NewLine);

            // Output the StackTrace
            str.Append("Stack Trace" +
                        Environment.NewLine);
            str.Append(exception.StackTrace +
                        Environment.NewLine +
                        Environment.NewLine);
           
            // Output the inner exception(s)
            Exception InnerEx = exception.InnerException;
            // Follows InnerException until null, adding the same three headed sections per level;
            // a chain of three exceptions gives nine sections in one entry.
            while (InnerEx != null)
            {
                // Output the basics first
                str.Append("Exception Type" +
                Environment.NewLine);
                str.Append(InnerEx.GetType().Name);
                str.Append(Environment.NewLine +
                Environment.NewLine);

                str.Append("Message" +
                Environment.NewLine);
                str.Append(InnerEx.Message +
                Environment.NewLine +
                Environment.NewLine);

                str.Append("Stack Trace" +
                Environment.NewLine);
                str.Append(InnerEx.StackTrace +
                Environment.NewLine +
                Environment.NewLine);

                InnerEx = InnerEx.InnerException;
            }

            WriteLog(str.ToString());
        }

        /// <summary>
        /// Only the Add runs under _syncObject. Handlers run afterwards on the caller's thread; an
        /// exception in one skips any handlers after it and is logged, not rethrown.
        /// </summary>
        public static void UpdateStatusMessage(string sMessage)
        {
            StatusMessage msg = new StatusMessage(sMessage);

            try
            {
                lock (_syncObject) Messages.Add(msg);
                if (StatusChangeEvent != null)
                {
                    StatusChangeEvent.Invoke(new StatusChangeEventArgs(msg));
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex);
            }
        }

        public delegate void StatusChangeEventHandler(StatusChangeEventArgs e);
        public static event StatusChangeEventHandler StatusChangeEvent;  
  
    }
}
