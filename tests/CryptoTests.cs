/*
 * Checks that two Crypto instances can exchange data after a Diffie-Hellman agreement and a
 * content-key transfer. The constructor derives each side's shared secret from the other's public
 * key. Each test then has the client take the server's XPort through SetContentEncryptionKey. The
 * theory encrypts in both directions for each of three cipher modes, passing along the IV that
 * EncryptData returns. The other test flips one bit in a copy of the export and expects a refusal,
 * an error report and a failed GCM decrypt.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.Enums;
using Witness.Framework.Interfaces.EventArgs;
using Xunit;

namespace Witness.Tests
{
    /// <summary>
    /// Job L7: two Crypto peers agree keys by Diffie-Hellman, share the content key through XPort
    /// and read each other's data.
    /// </summary>
    public class CryptoTests
    {
        // 31 bytes, so the CBC modes have to pad.
        private static readonly byte[] Plain = Encoding.UTF8.GetBytes("Track 42 at 1250 m, bearing 306");

        private readonly Crypto _server = new Crypto();
        private readonly Crypto _client = new Crypto();

        public CryptoTests()
        {
            // Both sides derive their secrets here, in the constructor, so this happens before any
            // test makes or reads an XPort.
            _server.GenerateSharedSecret(_client.DHPublicKey);
            _client.GenerateSharedSecret(_server.DHPublicKey);
        }

        [Theory]
        [InlineData(EncryptionTypes.AESGCM)]
        [InlineData(EncryptionTypes.AESCBC)]
        [InlineData(EncryptionTypes.BlowfishCBC)]
        public void PeersReadEachOthersDataAfterTheContentKeyExchange(EncryptionTypes type)
        {
            Assert.True(_client.SetContentEncryptionKey(_server.XPort));

            byte[] iv;
            var sent = _server.EncryptData(type, Plain, out iv);
            Assert.NotNull(sent);
            Assert.NotEqual(Plain, sent);
            Assert.Equal(Plain, _client.DecryptData(type, sent, iv));

            // The reply travels from client to server, so this half passes only if both ends now
            // hold the same content key.
            var reply = Plain.Reverse().ToArray();
            var answer = _client.EncryptData(type, reply, out iv);
            Assert.Equal(reply, _server.DecryptData(type, answer, iv));
        }

        [Fact]
        public void ATamperedKeyExportIsRefusedAndReported()
        {
            var reports = new List<OnTextMessageEventArgs>();
            _client.OnReportMessage += (sender, e) => reports.Add(e);
            // Works on a clone so the tampered bytes leave the array that XPort returned
            // untouched.
            var xport = (byte[])_server.XPort.Clone();
            // XOR with 0x40 flips one bit of the byte at index 3.
            xport[3] ^= 0x40;

            Assert.False(_client.SetContentEncryptionKey(xport));
            Assert.Contains(reports, r => r.MessageLogLevel == LogLevel.Error && r.Message.Contains("MAC"));

            // The client kept its own key, so GCM refuses the server's data.
            byte[] iv;
            var sent = _server.EncryptData(EncryptionTypes.AESGCM, Plain, out iv);
            Assert.Null(_client.DecryptData(EncryptionTypes.AESGCM, sent, iv));
        }
    }
}
