/*
 * Encrypts and decrypts with Rijndael, at a 256-bit key and the default 128-bit block. The string
 * overloads derive the key and IV from a password through Rfc2898DeriveBytes (PBKDF2), using
 * symbolkey's ASCII bytes as the salt. They encode the text as UTF-16 and carry the ciphertext as
 * Base64, while the byte overloads do the cipher work.
 */
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace GeneralLib.PasswordUtil
{
    public class EncryptUtil
    {
        /// <summary>
        /// Its ASCII bytes are the derivation salt, so changing it leaves ciphertext stored earlier
        /// impossible to decrypt.
        /// </summary>
        public static string symbolkey = "F1A6080182AE9CED39402D16528EC572";

        public byte[] BELLARIAEncryptStr(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing flushes the padded final block into the memory stream; reading ToArray
            // before this would miss it.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        public byte[] BELLARIADecryptStr(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // A wrong password or damaged data usually shows up here as a CryptographicException
            // from the padding check.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        public string BELLARIAEncryptStr(string clearText, string password)
        {
            Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(password, System.Text.Encoding.ASCII.GetBytes(symbolkey));
            // The first 32 derived bytes become the key and the next 16 the IV; decryption must
            // request them in the same order.
            byte[] encryptedData = BELLARIAEncryptStr(System.Text.Encoding.Unicode.GetBytes(clearText), keys.GetBytes(32), keys.GetBytes(16));
            return System.Convert.ToBase64String(encryptedData);
        }

        public string BELLARIADecryptStr(string cipherText, string password)
        {
            Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(password, System.Text.Encoding.ASCII.GetBytes(symbolkey));
            byte[] decryptedData = BELLARIADecryptStr(System.Convert.FromBase64String(cipherText), keys.GetBytes(32), keys.GetBytes(16));
            // The text is decoded as UTF-16 to match the encoding used when encrypting.
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
    }
}
