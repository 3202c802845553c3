/*
 * Encryption contract: GenerateSharedSecret takes the other side's static public key, and
 * SetContentEncryptionKey reports success as a bool. EncryptData returns an iv through an out
 * parameter, and DecryptData needs that iv back along with the cipher text.
 */
using Witness.Framework.Interfaces.EventArgs;
using System;

namespace Witness.Framework.Interfaces
{
    public interface ICrypto
    {
        event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        byte[] DHPublicKey { get; }

        byte[] XPort { get; set; }

        byte[] EncryptData(EncryptionTypes encryptionType, byte[] plainText, out byte[] iv);

        byte[] DecryptData(EncryptionTypes encryptionType, byte[] cypherText, byte[] iv);

        void GenerateSharedSecret(byte[] otherStaticPublicKey);

        bool SetContentEncryptionKey(byte[] xport);

        bool Initialised { get; }
    }
}
