using System;
using System.Security.Cryptography;
using System.Text;
using Dratetra.Exam.Activations;
using Wellazo.Security.Cryptography;
using Xunit;

namespace Tests.Libs
{
    public class ActivationTests
    {
        // 36 symbols: version 0 ('A') second to last, subject 5 ('F') last
        private const string ProductKey = "ABCDEFGHJ-KLMNPQRST-UVWXYZ234-56789QRAF";

        [Fact]
        public void ProductIdIsNullWhenTheMachineCannotBeIdentified()
        {
            // WMI is not implemented under Mono, so neither disks nor processors can be read
            string machine;
            var activation = new Activation();
            // With no machine identity, the id is empty and ProductId returns null.
            Assert.Equal(Activation.MachineIdType.Cannot, activation.MachineID(out machine));
            Assert.Equal("", machine);
            Assert.Null(activation.ProductId("000003", 3));
        }

        [Fact]
        public void ValidateProductIdChecksLengthSymbolsAndVersion()
        {
            var activation = new Activation();
            Assert.True(activation.ValidateProductId(ProductKey));
            // One symbol short fails on length.
            Assert.False(activation.ValidateProductId(ProductKey.Substring(1)));
            // '1' is not one of the key's symbols.
            Assert.False(activation.ValidateProductId(ProductKey.Replace('B', '1')));
            // Changes the version symbol from A (0) to B.
            Assert.False(activation.ValidateProductId(ProductKey.Replace("AF", "BF")));
        }

        [Fact]
        public void GetSubjectReadsTheLastSymbol()
        {
            var activation = new Activation();
            Assert.Equal(5, activation.GetSubject(ProductKey));
            // An empty key gives 0; a last symbol outside the set gives -1.
            Assert.Equal(0, activation.GetSubject(""));
            Assert.Equal(-1, activation.GetSubject("ABC1"));
        }

        [Fact]
        public void RsaPrivateEncryptionIsRecoveredWithThePublicKey()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            using (var pub = new RSACryptoServiceProvider())
            {
                pub.FromXmlString(rsa.ToXmlString(false));
                // 150 + 15 + 39 = 204 bytes, too long for one 1024-bit block, so the text is
                // encrypted in pieces.
                var text = Encoding.UTF8.GetBytes(new string('x', 150) + "2024-01-01:030:" + ProductKey);

                var encrypted = RSAPrivateEncryption.PrivareEncryption(rsa, text);
                // 204 bytes take two 128-byte blocks.
                Assert.Equal(256, encrypted.Length);
                Assert.Equal(text, RSAPrivateEncryption.PublicDecryption(pub, encrypted));

                // One flipped bit must make decryption throw, not return other bytes.
                encrypted[5] ^= 1;
                Assert.Throws<CryptographicException>(() => RSAPrivateEncryption.PublicDecryption(pub, encrypted));
                // Ten bytes is not a whole block.
                Assert.Throws<CryptographicException>(() => RSAPrivateEncryption.PublicDecryption(pub, new byte[10]));
            }
        }

        [Fact]
        public void VerifyRegisterCodeRejectsCodesTheProductKeyDidNotSign()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                // Without the private key no register code is built.
                Assert.Null(new Activation().BuildRegisterCode(ProductKey, 30));
                var code = new Activation(rsa.ToXmlString(true)).BuildRegisterCode(ProductKey, 30);
                Assert.NotNull(code);

                DateTime date;
                string msg;
                int days;
                // A code signed with another key must be rejected, with days left at 0.
                Assert.False(new Activation().VerifyRegisterCode(ProductKey, code, out date, out msg, out days));
                Assert.Equal(0, days);
                // Input that is not Base64 fails with a message.
                Assert.False(new Activation().VerifyRegisterCode(ProductKey, "not base64!", out date, out msg, out days));
                Assert.False(string.IsNullOrEmpty(msg));
            }
        }
    }
}
