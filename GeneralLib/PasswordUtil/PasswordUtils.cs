/*
 * Converts passwords to and from their encrypted string form through EncryptUtil, always using the
 * shared EncryptUtil.symbolkey. Null or empty input returns an empty string without encrypting or
 * decrypting.
 */
using GeneralLib.SecurityUtil;
using System.Runtime.CompilerServices;

namespace GeneralLib.PasswordUtil
{
    public class PasswordUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDecryptedPasswordString(string encryptedPassword)
        {
            EncryptUtil e = new EncryptUtil();
            string s = string.Empty;
            // Empty or null input returns an empty string, so decryption is never called with
            // nothing to decrypt.
            if (PasswordUtils.IsEmpty(encryptedPassword))
            {
                return s;
            }
            // The same symbolkey must be used here as in GetEncryptPasswordString, or the round
            // trip does not return the original password.
            s = (string)PasswordUtils.Decrypt(e, encryptedPassword, EncryptUtil.symbolkey);
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetEncryptPasswordString(string password)
        {
            string str = string.Empty;
            // Null is mapped to an empty string rather than passed on to EncryptUtil.
            if (PasswordUtils.IsEmpty(password))
            {
                return str;
            }
            EncryptUtil e = new EncryptUtil();
            str = (string)PasswordUtils.Encrypt(e, password, EncryptUtil.symbolkey);
            return str;
        }

        /// <summary>
        /// The cast means non-string input throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Decrypt(object util, object text, object key)
        {
            return ((EncryptUtil)util).BELLARIADecryptStr((string)text, (string)key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Encrypt(object util, object text, object key)
        {
            return ((EncryptUtil)util).BELLARIAEncryptStr((string)text, (string)key);
        }
    }
}
