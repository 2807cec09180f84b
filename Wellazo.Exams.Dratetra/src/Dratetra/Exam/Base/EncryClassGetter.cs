/*
 * Decrypts a bundled assembly file with AES-128 in ECB mode, keyed by the MD5 digest of the
 * running executable, then checks an MD5 digest stored in its last 16 bytes, loads the assembly
 * and creates a named type as IImportant. Any change to the executable yields a different key, so
 * the decrypted bytes fail the digest check.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace Dratetra.Exam.Base
{
    public class EncryClassGetter
    {
        public static IImportant Get()
        {
            var path = ".\\Dratetra.Exam.Encrypt.dl_";
            var sha1 = new MD5CryptoServiceProvider();
            
            // The 16-byte MD5 digest fits the 128-bit key size set below.
            var aesKey = sha1.ComputeHash(File.ReadAllBytes(Application.ExecutablePath));
            var file = File.ReadAllBytes(path);

            var provider = new RijndaelManaged();
            provider.BlockSize = 128;
            provider.KeySize = 128;
            provider.Key = aesKey;
            provider.Mode = CipherMode.ECB;
            provider.Padding = PaddingMode.Zeros;

            var decryptor = provider.CreateDecryptor();

            var buffer = decryptor.TransformFinalBlock(file, 0, file.Length);

            // The decrypted buffer ends with a 16-byte MD5 of everything before it; on any
            // mismatch the caller gets null after the error dialog.
            var hash = sha1.ComputeHash(buffer, 0, buffer.Length - 16);

            for (int i = 0; i < hash.Length; i++)
            {
                if (hash[i] != buffer[(buffer.Length - 16) + i])
                {
                    MessageBox.Show("程序被破坏，请联系供应商。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            var bs = buffer.Take(buffer.Length - 16).ToArray();
            var asmbly = Assembly.Load(bs);
            var type = asmbly.GetType("Dratetra.Exam.Encrypt.Important");
            // The as cast gives null if the created object does not implement IImportant.
            return Activator.CreateInstance(type) as IImportant;
        }
    }
}
