// Stand-in for StoreLib's credential encryption: AES (Rijndael) with a key and IV fixed by this class, Base64 text.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Evvinor.Plugin.StoreLib.Utils
{
    public class RijndaelEncryption
    {
        private const string Passphrase = "Evvinor.Plugin.StoreLib.RijndaelEncryption";
        private static readonly byte[] s_salt = Encoding.UTF8.GetBytes("Evvinor.StoreLib");

        private readonly byte[] _key;
        private readonly byte[] _iv;

        public RijndaelEncryption()
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Passphrase, s_salt, 1000))
            {
                _key = derive.GetBytes(32);
                _iv = derive.GetBytes(16);
            }
        }

        public string EncryptStringUnique(string plainText)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(_key, _iv))
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string DecryptStringUnique(string cipherText)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(_key, _iv))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
