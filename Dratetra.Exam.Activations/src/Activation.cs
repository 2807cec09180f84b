/*
 * Issues and checks hardware-bound activation codes. ProductId hashes a hardware string from
 * MachineID together with a program id into a 36-character key over a 32-symbol alphabet.
 * ValidateProductId and GetSubject read that key back. BuildRegisterCode signs an issue date, a
 * day count and a product id with the private RSA key. VerifyRegisterCode recovers that text with
 * the embedded public key and checks that the code matches the product id and has not expired.
 */
using System;
using System.Linq;
using System.Text;
using Wellazo.Management;
using System.Security.Cryptography;
using Wellazo.Security.Cryptography;
using System.ComponentModel;
using System.Diagnostics;

namespace Dratetra.Exam.Activations
{
    public class Activation
    {
        /// <summary>
        /// Alphabet of exactly 32 symbols, so each 5-bit value 0..31 from ProductId maps to one
        /// character and back through IndexOf.
        /// </summary>
        private string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private static byte Version { get; set; } = 0;
        private static string PublicKey = @"<RSAKeyValue><Modulus>snYcz3xDIbyH+0vhtBG+3MJLZcNcTEy4g9d9iLQHtQTJx/U+ARltFF6gLKFFskp1RpH0V2XQMAB2BO/JdbfmxACj5mbFjKqrWxAsfUv6TNW6qEjys7fpewLKefnJgNCd3f8jpArCTRGuIJj1oyssquGVu4C9nhbUOroT0vDUcHk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private static string Seed = DateTime.Now.ToShortDateString();

        public Activation(string privatekey = null) => PrivateKey = privatekey;

        public bool SkipDisk { get; set; } = false;
        private string PrivateKey { get; set; }
        public enum MachineIdType { Disk, ManyDisk, CPU, Cannot }
        public string BuildRegisterCode(string productid, int days)
        {
            // Only instances constructed with a private key can issue codes; otherwise an event is
            // logged and null returned.
            if (this.PrivateKey == null)
            {
                EventLog.WriteEntry("无忧激活程序", "没有私钥信息");
                return null;
            }
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(this.PrivateKey);

            // Builds a prefix of a 10-character date, a colon, the day count padded to three
            // digits (30 becomes "030") and a colon, so the product id starts at index 15, where
            // VerifyRegisterCode expects it.
            string fmt = $"yyyy-MM-dd:{days:000}:" ;
            var bytes = Encoding.UTF8.GetBytes(DateTime.Now.Date.ToString(fmt) + productid);
            var key = RSAPrivateEncryption.PrivareEncryption(provider, bytes);
            return Convert.ToBase64String(key);
        }

        public bool VerifyRegisterCode(string productid, string key, out DateTime date, out string msg, out int interval)
        {
            var xb = Encoding.UTF8.GetBytes(productid);
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
            provider.FromXmlString(PublicKey);
            date = default(DateTime);
            try
            {
                var kb = Convert.FromBase64String(key);
                var outb = RSAPrivateEncryption.PublicDecryption(provider, kb);
                var text = Encoding.UTF8.GetString(outb);
                // Anything shorter than the 15-character prefix cannot hold a date and day count.
                if (text.Length < 15) {
                    msg = "无效的激活码15位";
                    interval = 0;
                    return false;          
                }
                // Requires both a parsable issue date in the first 10 characters and an exact
                // product id match after the prefix.
                if (DateTime.TryParse(text.Substring(0, 10), out date) && text.Substring(15) == productid)
                {
                    msg = "激活码已过期";
                    // On success, date becomes the issue date plus the day count, for example 30
                    // days after issue. The code stays valid up to and including that day.
                    return int.TryParse(text.Substring(11, 3), out interval) && (date = date.AddDays(interval)) >= DateTime.Now.Date;
                }
                msg = "无效的激活码";
                interval = 0;
                return false;
            }
            catch(Exception ex)
            {
                msg = ex.Message;
                interval = 0;
                return false;
            }
        }

        public bool ValidateProductId(string productKey)
        {
            var id = productKey.Replace("-", "");
            // The second-to-last character of the key as given must be the alphabet symbol for
            // Version, matching block[34] in ProductId.
            return id.Length == 36 &&
            id.All(i => chars.IndexOf(i) >= 0) &&
            productKey[productKey.Length - 2] == chars[Version];
        }

        public int GetSubject(string productKey)
        {
            if (productKey == null || productKey == "")
                return 0;
            var pi = productKey.Last();
            // Returns the subject stored in block[35] by ProductId, or -1 if the last character is
            // outside the alphabet.
            return chars.IndexOf(pi);
        }

        public MachineIdType MachineID(out string machineid)
        {
            try
            {
                var disks = PhysicalHardwareEnumerator.EnumerateDiskDrive().Select(v => v.Model).ToArray();
                var disk = disks.OrderBy(o => o);
                // Disks are skipped when none are found, SkipDisk is set, or the first sorted
                // model name is empty. The code then falls through to the CPU attempt.
                if (disk == null || disk.Count() == 0 || SkipDisk || string.IsNullOrEmpty(disk.First()))
                    machineid = "";
                else
                {
                    // Sorted model names are concatenated, so the id does not depend on
                    // enumeration order.
                    machineid = string.Join("", disk);
                    return disk.Count() > 1 ? MachineIdType.ManyDisk : MachineIdType.Disk;
                }
            }
            catch (Win32Exception)
            {
                machineid = "";
            }
            catch (Exception)
            {
                machineid = "";
            }
            try
            {
                var cpus = PhysicalHardwareEnumerator.EnumerateProcessor().Select(v => v.ID).ToArray();
                var cpu = cpus.OrderBy(o => o);
                if (cpu == null || cpu.Count() == 0 || string.IsNullOrEmpty(cpu.First()))
                    machineid = "";
                else
                {
                    machineid = string.Join("", cpu);
                    return MachineIdType.CPU;
                }
            }
            catch (Win32Exception)
            {
                machineid = "";
            }
            catch (Exception)
            {
                machineid = "";
            }
            // Reached only when neither disks nor CPUs gave an id. machineid is then empty.
            return MachineIdType.Cannot;
        }

        public string ProductId(string prgid, int subjid)
        {
            string machineid = null;
            var mid = MachineID(out machineid);
            if (mid == MachineIdType.Cannot) return null;
            var binary = Encoding.UTF8.GetBytes(machineid + prgid);
            var hash1 = SHA1.Create();
            var hash = hash1.ComputeHash(binary);
            var block = new int[36];
            // Splits the first 16 hash bytes into 32 nibbles, low nibble first. For example, 0xAB
            // gives block[0]=11 and block[1]=10.
            for (var i = 0; i < 16; ++i)
            {
                block[i + i] = hash[i] & 15;
                block[i + i + 1] = (hash[i] >> 4) & 15;
            }
            // The 32 bits of hash bytes 16..19 each add 16 to one of block[0..31], lifting values
            // into 0..31. For example, block[0]=11 with bit 0 of hash[16] set becomes 27.
            for (var i = 16; i < 20; ++i)
            {
                for (var j = 0; j < 8; ++j)
                {
                    var s = ((i - 16) << 3) + j;
                    if ((hash[i] & (1 << j)) != 0)
                        block[s] += 16;
                }
            }
            block[32] = 16;
            block[33] = 9;

            var a = "无忧考试系统";
            var b = mid == MachineIdType.Disk ? "获取硬盘标识成功！" : mid == MachineIdType.ManyDisk ? "检测到多块硬盘！" : "无法检测到硬盘，正从CPU获取硬件标识";
            EventLog.WriteEntry(a, b); //验证没有硬盘问题
            block[34] = Version;
            // subjid must be 0..31, or the chars lookup below throws.
            block[35] = subjid;
            var key = new StringBuilder();
            foreach (var j in block)
            {
                key.Append(chars[j]);
            }
            return key.ToString();
        }
    }
}
