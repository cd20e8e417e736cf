// Stand-in for the License.Status licensing API, which is not served here. It refuses every
// licence: no licence file verifies, its hardware id and signature stay empty, and no key is
// made. The hardware id of this machine is read from the machine itself (its name and user
// domain), so it is never equal to the empty id of a refused licence. It has 16 characters,
// and the id that App.DoLoadLicense cuts from an online key file (activationkey.key) has at
// least 17, so no key file matches it either.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

namespace License
{
    public static class Status
    {
        public static bool Valid { get; set; }

        public static string License_HardwareID => "";

        public static void ChargerFichierLicence(string licenseFile)
        {
            Valid = false;
        }

        public static bool VerifierLicenceOk()
        {
            return false;
        }

        public static SortedList GetSignature()
        {
            return new SortedList();
        }

        public static string GetHardwareID(bool cpu, bool board, bool disk, bool mac)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserDomainName));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }

        public static void OutputLocalCode(bool show)
        {
        }
    }
}
