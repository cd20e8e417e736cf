/*
 * Application startup shows a splash screen, takes the first command-line argument as the project
 * file when it names an existing file ending in ".xml" in any letter case, and then opens the main
 * window. The class also holds process-wide static settings, recently used folders and license
 * state that the rest of the application reads and writes. Its file helpers test whether a file is
 * locked, poll until it is unlocked, and compare two files by MD5 hash. DoLoadLicense fills the
 * license fields from "license.key" in the roaming application data folder, and falls back to
 * "activationkey.key" when that does not register. DoDeleteOnlineLicense removes that second file
 * and clears the fields it filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Data.SQLite;
using System.IO;

using System.Xml;

using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace taldeLin
{
    public partial class App : Application
    {
        
        //Attributes
        public static string Title = "taldeLin";
        public static string Theme = "";
        /// <summary>
        /// Shared by the whole application; nothing in this class opens or closes it.
        /// </summary>
        public static SQLiteConnection Connection; // Connection to database
        public static string ProjectFile = ""; //Full path of the xml file
        public static string ResourceFolder = ""; //Resources folder
        /// <summary>
        /// Equals 25.4 / 96, the millimetres in one pixel at 96 pixels per inch, so 100 pixels come
        /// to about 26.46 mm.
        /// </summary>
        public static double MMperPixel = 0.26458333333333334; //a pixel = 0.26458333333333334 mm
        public static bool KeepAspectRatio = true;
        public static string ResourceSubName = "\\"; //Separator between the resources folder and a file name in it
        public static string DialogButtonText_View = "View";
        /// <summary>
        /// Read once from the application settings when the class is first initialized, because it
        /// is a static field initializer.
        /// </summary>
        public static string LicenseCheckWebURL = taldeLin.Properties.Settings.Default.LicenseCheckWebURL; //Licence server of the online check

        //latest directories used
        public static string LatestOutputFolder = "";
        public static string LatestPictureFolder = "";
        public static string LatestVideoFolder = "";
        public static string LatestFlashFolder = "";
        public static string LatestRtfFolder = "";
        public static string LatestGifFolder = "";
        public static string LatestProjectFolder = "";

        //Licence
        public static bool Registered = false; //If license code has been deciphered and is ok
        /// <summary>
        /// True when license.key existed and was loaded; set to false when DoLoadLicense falls back
        /// to activationkey.key.
        /// </summary>
        public static bool OfflineActivation = false;
        public static string ActivationCode = "";
        /// <summary>
        /// Holds the time the class was first initialized; nothing in this class changes it
        /// afterwards.
        /// </summary>
        public static DateTime ActivationDate = DateTime.Now;
        public static string LicenseHardwareID = ""; //Hardware Key of the PC
        public static string LicenseProductID = "";
        public static string LicensedEmail = "";
        public static string LicenseID = "";
        /// <summary>
        /// CheckLicenseSignature compares each entry against LicensedEmail and LicenseID; nothing
        /// in this class adds entries.
        /// </summary>
        public static List<LicenseData> LicenseBlackList = new List<LicenseData>();

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SplashScreen splashScreen = new SplashScreen("Resources/SplashScreen.png");
            // Passing true closes the splash screen on its own once the application has finished
            // loading.
            splashScreen.Show(true);
            
            // Assign call's arg
            if(e.Args.Length > 0)
            {
                string s = e.Args[0];
                if(System.IO.File.Exists(s))
                {
                    // Only the last four characters are compared, after upper-casing, so
                    // "Plan.xml" and "PLAN.XML" both pass; any other extension leaves ProjectFile
                    // empty.
                    if(s.Substring(s.Length - 4, 4).ToUpper() == ".XML")
                    {
                        ProjectFile = s;
                    }
                }
            }

            MainWindow x = new MainWindow();

            x.Show();
        }

        #region Full filenames functions
        /// <summary>
        /// Opening the file with FileShare.None fails with an IOException while any other handle is
        /// open. FileNotFoundException also derives from IOException, so a missing file is reported
        /// as locked. Other exceptions propagate. The finally block closes the test stream so that
        /// the check does not hold the file itself.
        /// </summary>
        public static bool IsFileLocked(string strFile)
        {
            FileStream stream = null;
            FileInfo file = new FileInfo(strFile);
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return false;
        }
        /// <summary>
        /// Polls every 300 ms and returns either when the file is free or when the time is up,
        /// without telling the caller which happened. With 2 seconds, checks run at about 0, 0.3,
        /// and so on up to 2.1 s, which makes eight checks before giving up.
        /// </summary>
        public static void WaitForFileUnlocked(string strFile, double dblWaitSeconds)
        {
            var startTime = DateTime.Now;
            var endTime = DateTime.Now;
            bool stopLoop = false;
            while(stopLoop == false)
            {
                if(IsFileLocked(strFile) == false)
                {
                    return;
                }
                else
                {
                    endTime = DateTime.Now;
                    if(endTime > startTime.AddSeconds(dblWaitSeconds))
                    {
                        return;
                    }
                }
                System.Threading.Thread.Sleep(300);
            }
        }
        /// <summary>
        /// Both files are read in full and hashed; if either file is missing or cannot be opened,
        /// the exception from File.OpenRead propagates.
        /// </summary>
        public static bool IsSameFile(string strSrcFile, string strDstFile)
        {
            bool IsSame = false;
            string hnew1 = "";
            string holdfile1 = "";
            hnew1 = GetFileHash(strDstFile);
            holdfile1 = GetFileHash(strSrcFile);
            if(hnew1 == holdfile1)
            {
                IsSame = true;
            }
            return IsSame;
        }
        private static string GetFileHash(string filename)
        {
            using(var md5 = MD5.Create())
            {
                using(var stream = File.OpenRead(filename))
                {
                    // The raw hash bytes become a string through the system default encoding, and
                    // the result is only compared for equality.
                    return (System.Text.Encoding.Default.GetString(md5.ComputeHash(stream)));
                }
            }
        }

        /// <summary>
        /// Replaces each character with its character code times three, written with at least three
        /// digits. For example, "A" (65) becomes "195" and a line feed (10) becomes "030".
        /// </summary>
        public static string EncryptString(string strData)
        {
            string szBuilder = "";
            for (int i = 0; i < strData.Length; i++)
            {

                // char.Parse returns the single character, which is implicitly widened to its
                // numeric code.
                int iiChar = char.Parse(strData.Substring(i, 1));
                iiChar *= 3;
                string iText = iiChar.ToString("D3");
                szBuilder = szBuilder + iText;

            }

            return szBuilder;
        }

        /// <summary>
        /// Reads the text in groups of three digits and divides each group by three. A trailing
        /// group shorter than three digits is skipped. For example, "195030" gives 65 and 10, that
        /// is "A" followed by a line feed.
        /// </summary>
        public static string DecryptString(string strData)
        {
            string szBuilder = "";
            for (int i = 0; i < strData.Length; i = i + 3)
            {
                if (i + 3 <= strData.Length)
                {
                    int iiChar = int.Parse(strData.Substring(i, 3));
                    iiChar = iiChar / 3;
                    szBuilder = szBuilder + Convert.ToChar(iiChar).ToString();
                }
            }

            return szBuilder;
        }

        public static void DoLoadLicense()
        {
            // Vérification d'une validité de clé offline
            string myDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Makes sure a backslash separates the folder from the file names built below.
            if (myDocs.Substring(myDocs.Length - 1) != "\\")
                myDocs += "\\";
            string oLicenseFile = myDocs + "license.key";
            String oLicenseFileOnline = (myDocs + "activationkey.key");
            if (File.Exists(oLicenseFile) == true)
            {
                OfflineActivation = true;
                License.Status.ChargerFichierLicence(oLicenseFile);
                Registered = License.Status.VerifierLicenceOk();
                if (Registered == true)
                {
                    LicenseHardwareID = License.Status.License_HardwareID;
                    // Registration is withdrawn when the hardware ID stored in the license differs
                    // from the one computed for this machine.
                    if (LicenseHardwareID != License.Status.GetHardwareID(true, true, false, false))
                    {
                        Registered = false;
                    }
                    // Runs even after a hardware mismatch; it fills LicensedEmail and LicenseID
                    // and can only clear Registered, never set it.
                    CheckLicenseSignature();

                }
            }
            // This fallback fills only ActivationCode, LicenseProductID and LicenseHardwareID;
            // Registered stays false here.
            if (Registered == false)
            {
                if (File.Exists(oLicenseFileOnline) == true)
                {
                    OfflineActivation = false;
                    //Lire le fichier
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    xml.XmlResolver = null;
                    try
                    {
                        xml.Load(oLicenseFileOnline);
                        // "/root" matches only a document element named root. A missing id or
                        // value child throws a NullReferenceException, and the empty catch
                        // swallows it.
                        foreach (XmlNode node in xml.SelectNodes("/root"))
                        {
                            string aa1 = node["id"].InnerText;
                            string aa2 = node["value"].InnerText;
                            if (aa1 == "ACTIVATIONKEY")
                            {
                                ActivationCode = App.DecryptString(aa2);
                            }

                            if (aa1 == "PRODUCTKEY")
                            {
                                string aa3 = App.DecryptString(aa2);
                                // Characters 4, 12 and 19 of the decrypted key form the
                                // three-character product ID, and the remaining characters form
                                // the hardware ID. A key shorter than 20 characters throws before
                                // either field is assigned.
                                LicenseProductID = aa3.Substring(4, 1) + aa3.Substring(12, 1) + aa3.Substring(19, 1);
                                LicenseHardwareID = aa3.Substring(0, 4) + aa3.Substring(5, 7) + aa3.Substring(13, 6) + aa3.Substring(20);
                            }

                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the file is absent; it leaves OfflineActivation, LicensedEmail and
        /// LicenseID untouched.
        /// </summary>
        public static void DoDeleteOnlineLicense()
        {
            string myDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (myDocs.Substring(myDocs.Length - 1) != "\\")
                myDocs += "\\";
            string oLicenseFileOnline = (myDocs + "activationkey.key");
            if (File.Exists(oLicenseFileOnline) == true)
            {
                File.Delete(oLicenseFileOnline);
                App.Registered = false;
                App.ActivationCode = "";
                App.LicenseProductID = "";
                App.LicenseHardwareID = "";
            }
        }

        /// <summary>
        /// Takes EMAIL and LICENSEID from the license signature, then revokes registration when
        /// that pair is on LicenseBlackList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckLicenseSignature()
        {
            if (License.Status.VerifierLicenceOk() == true)
            {
                // Key names are compared exactly, with case, so any other keys in the signature
                // are ignored.
                for (int i = 0; i < License.Status.GetSignature().Count; i++)
                {
                    string cl_obj = License.Status.GetSignature().GetKey(i).ToString();
                    string ck_obj = License.Status.GetSignature().GetByIndex(i).ToString();
                    if (cl_obj == "EMAIL")
                    {
                        LicensedEmail = ck_obj;
                    }
                    if (cl_obj == "LICENSEID")
                    {
                        LicenseID = ck_obj;
                    }
                }

                for (int i = 0; i < LicenseBlackList.Count; i++)
                {
                    // Both values must match the same entry; a match on email or on ID alone does
                    // not revoke.
                    if (LicenseBlackList[i].email == LicensedEmail && LicenseBlackList[i].license_id == LicenseID)
                    {
                        Registered = false;
                        LicenseHardwareID = "INVALID-LICENSE";
                        License.Status.Valid = false;
                    }
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// Holds the email and license ID pair that CheckLicenseSignature matches; both properties are
    /// null until they are set.
    /// </summary>
    public class LicenseData
    {
        private string _email;
        private string _licenseId;
        public string email
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _email;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _email = value;
            }
        }
        public string license_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _licenseId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _licenseId = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseData()
        {
        }
    }
}
