/*
 * Makes a one-way hash string from a user name and password: fixed text is wrapped around them,
 * then MD5, Base64, SHA-1 and Base64 again are applied in turn.
 */
namespace Compulsory.Management.Common
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class Cryptogram
    {
        /// <summary>
        /// Name case and outer spaces are dropped, so " bob" and "BOB" give the same hash with the
        /// same password; password case still counts.
        /// </summary>
        public static string EncryptUserNameAndPassword(string userName, string password) => Encrypt($"{userName.Trim().ToUpper()}{password}");

        private static string Encrypt(string original)
        {
            var md5 = new MD5CryptoServiceProvider();
            var sha1 = new SHA1CryptoServiceProvider();
            var encoder = new UTF8Encoding();

            try
            {
                return Convert.ToBase64String(sha1.ComputeHash(encoder.GetBytes(Convert.ToBase64String(md5.ComputeHash(encoder.GetBytes($"SALT_PREFIX{original}SALT_SUFFIX"))))));
            }
            catch (Exception)
            {
                throw new Exception("Encryption Error!");
            }
        }
    }
}
