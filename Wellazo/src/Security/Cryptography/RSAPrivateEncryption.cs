namespace Wellazo.Security.Cryptography
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Numerics;
    using System.Security.Cryptography;

    /// <summary>
    /// 用私钥加密、公钥解密的RSA运算(原始RSA，每块按PKCS#1 v1.5的签名格式填充)，
    /// 用于只有私钥持有者能生成而人人能用公钥读出的内容
    /// </summary>
    public static class RSAPrivateEncryption
    {
        /// <summary>
        /// 用私钥加密数据，数据按块长度减11分块，每块填充后加密为一个模长的块
        /// </summary>
        public static byte[] PrivareEncryption(RSACryptoServiceProvider provider, byte[] data)
        {
            var key = provider.ExportParameters(true);
            int size = key.Modulus.Length, blockData = size - 11;
            using (var result = new MemoryStream())
            {
                for (int offset = 0; offset < data.Length; offset += blockData)
                {
                    int length = Math.Min(blockData, data.Length - offset);
                    var block = new byte[size];
                    block[1] = 1;
                    for (int i = 2; i < size - length - 1; i++) block[i] = 0xFF;
                    Array.Copy(data, offset, block, size - length, length);
                    var encrypted = Transform(block, key.D, key.Modulus);
                    result.Write(encrypted, 0, encrypted.Length);
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// 用公钥解密私钥加密的数据，填充不符时抛出CryptographicException
        /// </summary>
        public static byte[] PublicDecryption(RSACryptoServiceProvider provider, byte[] data)
        {
            var key = provider.ExportParameters(false);
            int size = key.Modulus.Length;
            if (data.Length == 0 || data.Length % size != 0)
                throw new CryptographicException("密文长度不是密钥长度的整数倍");
            using (var result = new MemoryStream())
            {
                for (int offset = 0; offset < data.Length; offset += size)
                {
                    var block = Transform(data.Skip(offset).Take(size).ToArray(), key.Exponent, key.Modulus);
                    int start = 2;
                    while (start < size && block[start] == 0xFF) start++;
                    if (block[0] != 0 || block[1] != 1 || start < 10 || start == size || block[start] != 0)
                        throw new CryptographicException("无效的填充");
                    result.Write(block, start + 1, size - start - 1);
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// block^exponent mod modulus，输入输出都是模长的大端字节
        /// </summary>
        private static byte[] Transform(byte[] block, byte[] exponent, byte[] modulus)
        {
            var n = ToInteger(modulus);
            var value = ToInteger(block);
            if (value >= n)
                throw new CryptographicException("数据块大于模数");
            var bytes = BigInteger.ModPow(value, ToInteger(exponent), n).ToByteArray().Reverse().SkipWhile(b => b == 0).ToArray();
            var result = new byte[modulus.Length];
            Array.Copy(bytes, 0, result, result.Length - bytes.Length, bytes.Length);
            return result;
        }

        private static BigInteger ToInteger(byte[] bigEndian)
        {
            return new BigInteger(bigEndian.Reverse().Concat(new byte[] { 0 }).ToArray());
        }
    }
}
