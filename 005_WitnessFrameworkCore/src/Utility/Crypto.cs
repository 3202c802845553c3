/*
 * Derives a key by Diffie–Hellman and uses it to wrap a random content key. Payloads are encrypted
 * or decrypted with that content key using AES-GCM, AES-CBC or Blowfish-CBC. Each instance makes
 * its own DH key pair in the constructor and exposes the public half as DHPublicKey. After
 * GenerateSharedSecret receives the peer's public key, the key-encryption key, the content key and
 * the exported wrapped key XPort are all set, and Initialised becomes true. A side that has also
 * run GenerateSharedSecret can import the other's XPort through SetContentEncryptionKey, so both
 * encrypt with one content key. Errors are caught and reported through OnReportMessage rather than
 * thrown.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Core.Utility
{
	public class Crypto : ICrypto
	{		
		/// <summary>
		/// The length of the Key Encryption and Content encryption Keys
		/// </summary>
		private const int Keylength = 16;

		/// <summary>
		/// The size in bytes of an AES block
		/// </summary>
		private const int AESBlockSize = Keylength;

		/// <summary>
		/// The size in bytes of a Blowfish block
		/// </summary>
		private const int BlowfishBlockSize = 8;	

		/// <summary>
		/// Raised by ReportMessage. With no subscriber, failures show only as null or false
		/// returns.
		/// </summary>
		public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

		/// <summary>
		/// Two's-complement big-endian bytes of the public value Y, the same form
		/// GenerateSharedSecret reads back from the peer.
		/// </summary>
		public byte[] DHPublicKey { get; private set; }
		
		/// <summary>
		/// After a successful export this holds 32 bytes: the content key encrypted as one AES
		/// block under the key-encryption key, followed by a 16-byte CMAC of that block.
		/// </summary>
		public byte[] XPort { get; set; }

		/// <summary>
		/// True only once GenerateSharedSecret has set both keys; every encrypt and decrypt path
		/// reads the content key.
		/// </summary>
		public bool Initialised
		{
			get
			{
				if (_keyEncryptionKey == null || _contentEncryptionKey == null)
					return false;
				return (_keyEncryptionKey.Length > 0 && _contentEncryptionKey.Length > 0);
			}
		}
		
		/// <summary>
		/// The key used to encrypt the Content Encryption Key
		/// </summary>
		private byte[] _keyEncryptionKey;
		
		/// <summary>
		/// The key used to encrypt MOST of our data
		/// </summary>
		private byte[] _contentEncryptionKey;

		/// <summary>
		/// Our shared secret
		/// </summary>
		private byte[] _sharedSecret;

		/// <summary>
		/// The DH private key agreement 
		/// </summary>
		private readonly IBasicAgreement _staticKeyAgreement;

		/// <summary>
		/// The DH parameters, these need to be set server side
		/// </summary>
		private readonly DHParameters _dhp;

		/// <summary>
		/// CMAC is used to validate our encrypted key
		/// </summary>
		private CMac _cmac;
		
		/// <summary>
		/// The DH p parameter, this needs to be set server side
		/// </summary>
		private readonly BigInteger _p =
			new BigInteger("87A8E61DB4B6663CFFBBD19C651959998CEEF608660DD0F25D2CEED4435E3B00E00DF8F1D61957D4FAF7DF4561B2AA3016C3D91134096FAA3BF4296D830E9A7C209E0C6497517ABD5A8A9D306BCF67ED91F9E6725B4758C022E0B1EF4275BF7B6C5BFC11D45F9088B941F54EB1E59BB8BC39A0BF12307F5C4FDB70C581B23F76B63ACAE1CAA6B7902D52526735488A0EF13C6D9A51BFA4AB3AD8347796524D8EF6A167B5A41825D967E144E5140564251CCACB83E6B486F6B3CA3F7971506026C0B857F689962856DED4010ABD0BE621C3A3960A54E710C375F26375D7014103A4B54330C198AF126116D2276E11715F693877FAD7EF09CADB094AE91E1A1597", 16);
		
		/// <summary>
		/// The DH g parameter, this needs to be set server side
		/// </summary>
		private readonly BigInteger _g =
			new BigInteger("3FB32C9B73134D0B2E77506660EDBD484CA7B18F21EF205407F4793A1A0BA12510DBC15077BE463FFF4FED4AAC0BB555BE3A6C1B0C6B47B1BC3773BF7E8C6F62901228F8C28CBB18A55AE31341000A650196F931C77A57F2DDF463E5E9EC144B777DE62AAAB8A8628AC376D282D6ED3864E67982428EBC831D14348F6F2F9193B5045AF2767164E1DFC967C1FB3F2E55A4BD1BFFE83B9C80D052B985D182EA0ADB2A3B7313D3FE14C8484B1E052588B9B7D2BBD2DF016199ECD06E1557CD0915B3353BBB64E0EC377FD028370DF92B52C7891428CDC67EB6184B523D1DB246C32F63078490F00EF8D647D148D47954515E2327CFEF98C582664B4C0F6CC41659", 16);

		/// <summary>
		/// The DH q parameter, this needs to be set server side
		/// </summary>
		private readonly BigInteger _q = new BigInteger("8CF83642A709A097B447997640129DA299B1A47D1EB3750BA308B0FE64F5FBD3", 16);
		
		/// <summary>
		/// The Random number generator used for encryption padding
		/// </summary>
		private readonly SecureRandom _rand = new SecureRandom();

		#region Constructors

		/// <summary>
		/// A fresh key pair is generated from the fixed p, g, q group on each construction, so each
		/// instance has its own key pair. The private half is kept only inside the agreement
		/// object.
		/// </summary>
		public Crypto()
		{
			var kpg = GeneratorUtilities.GetKeyPairGenerator("DH");
			_dhp = new DHParameters(_p, _g, _q);

			var kgp = new DHKeyGenerationParameters(new SecureRandom(), _dhp);
			kpg.Init(kgp);
			var skp = kpg.GenerateKeyPair();
			_staticKeyAgreement = AgreementUtilities.GetBasicAgreement("DH");
			_staticKeyAgreement.Init(skp.Private);
			var pub = (DHPublicKeyParameters) skp.Public;
			DHPublicKey = pub.Y.ToByteArray();
		}

		#endregion

		#region Encryption / Decryption

		/// <summary>
		/// Each call draws a new random IV and returns it through iv. The caller must pass that IV
		/// and the same type to DecryptData. An unknown type or any exception yields null for both
		/// the result and the IV.
		/// </summary>
		public byte[] EncryptData(EncryptionTypes encryptionType, byte[] plainText, out byte[] iv)
		{
			try
			{
				switch (encryptionType)
				{
					case EncryptionTypes.AESGCM:
						return EncryptDataWithGCMAES(plainText, out iv);
					case EncryptionTypes.AESCBC:
						return EncryptDataWithCBCAES(plainText, out iv);
					case EncryptionTypes.BlowfishCBC:
						return EncryptDataWithCBCBlowfish(plainText, out iv);
					default:
						iv = null;
						return null;
				}
			}
			catch (Exception)
			{
				ReportMessage("Crypto - Failed to Decrypt Data", Interfaces.Enums.LogLevel.Error);
				iv = null;
				return null;
			}
		}

		public byte[] DecryptData(EncryptionTypes encryptionType, byte[] cypherText, byte[] iv)
		{
			try
			{
				switch (encryptionType)
				{
					case EncryptionTypes.AESGCM:
						return DecryptDataWithGCMAES(cypherText, iv);
					case EncryptionTypes.AESCBC:
						return DecryptDataWithCBCAES(cypherText, iv);
					case EncryptionTypes.BlowfishCBC:
						return DecryptDataWithCBCBlowfish(cypherText, iv);
					default:
						return null;
				}
			}
			catch (Exception)
			{
				ReportMessage("Crypto - Failed to Decrypt Data", Interfaces.Enums.LogLevel.Error);
				return null;
			}
		}

		/// <summary>
		/// The IV is one 16-byte AES block. PKCS7 always adds padding, so a 20-byte plaintext
		/// becomes 32 bytes and a 32-byte plaintext becomes 48.
		/// </summary>
		private byte[] EncryptDataWithCBCAES(byte[] plainText, out byte[] iv)
		{			
			iv = new byte[AESBlockSize];
			_rand.NextBytes(iv, 0, iv.Length);
			var keyParamWithIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, AESBlockSize);		
			var ppadd = new Pkcs7Padding();
			ppadd.Init(_rand);
			var outputCbcBlockCipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new AesFastEngine()), ppadd);
			outputCbcBlockCipher.Reset();
			outputCbcBlockCipher.Init(true, keyParamWithIV);
			// GetOutputSize gives an upper bound, so the result is trimmed to the count that
			// ProcessBytes and DoFinal actually wrote.
			var encrypted = new byte[outputCbcBlockCipher.GetOutputSize(plainText.Length)];
			var len = outputCbcBlockCipher.ProcessBytes(plainText, 0, plainText.Length, encrypted, 0);
			len += outputCbcBlockCipher.DoFinal(encrypted, len);
			var realEnc = new byte[len];
			Buffer.BlockCopy(encrypted, 0, realEnc, 0, len);
			return realEnc;
		}

		private byte[] DecryptDataWithCBCAES(byte[] cypherText, byte[] iv)
		{
			var cipherKeyIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, AESBlockSize);
			var ppadd = new Pkcs7Padding();
			ppadd.Init(_rand);
			var outputCbcBlockCipher = (
				new PaddedBufferedBlockCipher(
				new CbcBlockCipher(new AesFastEngine()),
				ppadd));

			outputCbcBlockCipher.Reset();
			outputCbcBlockCipher.Init(false, cipherKeyIV);
			// The buffer is sized for the padded input. DoFinal strips the padding, so len ends
			// shorter and the copy drops the unused tail. Invalid padding throws here, which makes
			// DecryptData return null.
			var decrypted = new byte[outputCbcBlockCipher.GetOutputSize(cypherText.Length)];
			var len = outputCbcBlockCipher.ProcessBytes(cypherText, 0, cypherText.Length, decrypted, 0);
			len += outputCbcBlockCipher.DoFinal(decrypted, len);
			var realDec = new byte[len];
			Buffer.BlockCopy(decrypted, 0, realDec, 0, len);
			return realDec;
		}

		private byte[] EncryptDataWithCBCBlowfish(byte[] plainText, out byte[] iv)
		{
			// Blowfish uses an 8-byte block, so the IV is 8 bytes and padding rounds up to
			// multiples of 8: 20 bytes of plaintext become 24.
			iv = new byte[BlowfishBlockSize];
			_rand.NextBytes(iv, 0, iv.Length);
			var keyParamWithIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, BlowfishBlockSize);
			var ppadd = new Pkcs7Padding();
			ppadd.Init(_rand);
			var outputCbcBlockCipher = (
				new PaddedBufferedBlockCipher(
					new CbcBlockCipher(new BlowfishEngine()),
					ppadd));
			outputCbcBlockCipher.Reset();
			outputCbcBlockCipher.Init(true, keyParamWithIV);
			var encrypted = new byte[outputCbcBlockCipher.GetOutputSize(plainText.Length)];
			var len = outputCbcBlockCipher.ProcessBytes(plainText, 0, plainText.Length, encrypted, 0);
			len += outputCbcBlockCipher.DoFinal(encrypted, len);
			var realEnc = new byte[len];
			Buffer.BlockCopy(encrypted, 0, realEnc, 0, len);
			return realEnc;
		}

		private byte[] DecryptDataWithCBCBlowfish(byte[] cypherText, byte[] iv)
		{
			var cipherKeyIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, BlowfishBlockSize);
			var ppadd = new Pkcs7Padding();
			ppadd.Init(_rand);
			var outputCbcBlockCipher = (
				new PaddedBufferedBlockCipher(
				new CbcBlockCipher(new BlowfishEngine()),
				ppadd));

			outputCbcBlockCipher.Reset();
			outputCbcBlockCipher.Init(false, cipherKeyIV);
			var decrypted = new byte[outputCbcBlockCipher.GetOutputSize(cypherText.Length)];
			var len = outputCbcBlockCipher.ProcessBytes(cypherText, 0, cypherText.Length, decrypted, 0);
			len += outputCbcBlockCipher.DoFinal(decrypted, len);
			var realDec = new byte[len];
			Buffer.BlockCopy(decrypted, 0, realDec, 0, len);
			return realDec;
		}

		/// <summary>
		/// GCM needs no padding. DoFinal appends a 16-byte authentication tag with these
		/// parameters, so 20 bytes of plaintext become 36.
		/// </summary>
		private byte[] EncryptDataWithGCMAES(byte[] plainText, out byte[] iv)
		{
			iv = new byte[AESBlockSize];
			_rand.NextBytes(iv, 0, iv.Length);
			var keyParamWithIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, AESBlockSize);
			var c = new GcmBlockCipher(new AesFastEngine());
			c.Reset();
			c.Init(true, keyParamWithIV);
			var encrypted = new byte[c.GetOutputSize(plainText.Length)];
			var len = c.ProcessBytes(plainText, 0, plainText.Length, encrypted, 0);
			len += c.DoFinal(encrypted, len);
			var realEnc = new byte[len];
			Buffer.BlockCopy(encrypted, 0, realEnc, 0, len);			
			return realEnc;
		}

		private byte[] DecryptDataWithGCMAES(byte[] cypherText, byte[] iv)
		{
			var cipherKeyIV = new ParametersWithIV(new KeyParameter(_contentEncryptionKey), iv, 0, AESBlockSize);
			var c = new GcmBlockCipher(new AesFastEngine());
			c.Reset();
			c.Init(false, cipherKeyIV);
			var decrypted = new byte[c.GetOutputSize(cypherText.Length)];
			var len = c.ProcessBytes(cypherText, 0, cypherText.Length, decrypted, 0);
			// DoFinal checks the tag. A mismatch from a wrong key, a wrong IV or altered data
			// throws, and DecryptData returns null.
			len += c.DoFinal(decrypted, len);
			var realDec = new byte[len];
			Buffer.BlockCopy(decrypted, 0, realDec, 0, len);
			return realDec;
		}

		#endregion

		#region Shared Key

		/// <summary>
		/// The peer key is read in the byte form that DHPublicKey produces. The agreement value is
		/// hashed with SHA-512, and the first 16 bytes of the hash become the key-encryption key. A
		/// new random content key is then made and exported, so calling this again replaces the
		/// content key and XPort.
		/// </summary>
		public void GenerateSharedSecret(byte[] otherStaticPublicKey)
		{
			var otherPublicKey = new DHPublicKeyParameters(new BigInteger(otherStaticPublicKey), _dhp);
			_sharedSecret = _staticKeyAgreement.CalculateAgreement(otherPublicKey).ToByteArray();
			_keyEncryptionKey = new byte[Keylength];
			var hash = new SHA512Cng();			
			var theHash = hash.ComputeHash(_sharedSecret, 0, _sharedSecret.Length);
			Buffer.BlockCopy(theHash, 0, _keyEncryptionKey, 0, Keylength);
			GenerateContentEncryptionKey();
			// Must run last, because exporting uses the key-encryption key, the content key and
			// _sharedSecret.
			EncryptContentEncryptionKey();
		}

		#endregion

		#region Content Encryption Key

		private void GenerateContentEncryptionKey()
		{
			_contentEncryptionKey = new byte[Keylength];
			_rand.NextBytes(_contentEncryptionKey, 0, Keylength);
		}

		/// <summary>
		/// If the export fails, XPort keeps its previous value and the failure is only reported.
		/// </summary>
		private void EncryptContentEncryptionKey()
		{
			try
			{
				XPort = EncryptAndMac(_keyEncryptionKey, _contentEncryptionKey);
			}
			catch (Exception)
			{
				ReportMessage("Crypto - Failed to Encrypt Content Encryption Key", Interfaces.Enums.LogLevel.Error);
			}
		}

		/// <summary>
		/// Encrypts exactly one 16-byte block of data with raw AES and no IV, so the same key and
		/// data always give the same 16 bytes. The CMAC key is bytes 16–31 of the shared secret,
		/// which therefore must be at least 32 bytes long. The 16-byte MAC over the ciphertext
		/// fills result[16..31].
		/// </summary>
		private byte[] EncryptAndMac(byte[] key, byte[] data)
		{
			var keyParameter = new KeyParameter(key);
			var aes = new AesEngine();
			aes.Init(true, keyParameter);
			var result = new byte[32];
			aes.ProcessBlock(data, 0, result, 0);
			var cmacKey = new byte[Keylength];
			Buffer.BlockCopy(_sharedSecret, 16, cmacKey, 0, Keylength);
			_cmac = new CMac(new AesEngine());
			_cmac.Init(new KeyParameter(cmacKey));
			_cmac.BlockUpdate(result, 0, Keylength);
			_cmac.DoFinal(result, Keylength);
			return result;
		}

		/// <summary>
		/// Decrypts the first 16 bytes of xport into a candidate key, then rebuilds ciphertext plus
		/// MAC with EncryptAndMac and compares all 32 bytes. Because the single-block encryption is
		/// deterministic, a match confirms both the block and its MAC. GenerateSharedSecret must
		/// have run first, so that the key-encryption key exists and the content key array is
		/// allocated for the copy.
		/// </summary>
		public bool SetContentEncryptionKey(byte[] xport)
		{
			try
			{
				var keyParameter = new KeyParameter(_keyEncryptionKey);
				var aes = new AesEngine();
				aes.Init(false, keyParameter);
				var result = new byte[Keylength];
				aes.ProcessBlock(xport, 0, result, 0);
				var mac = EncryptAndMac(_keyEncryptionKey, result);

				if (!mac.SequenceEqual(xport))
				{
					ReportMessage("Crypto - Set Content Encryption Key Failed MAC bad", Interfaces.Enums.LogLevel.Error);
					return false;
				}

				// Overwrites the existing content key in place, then re-exports it so XPort
				// matches the imported key.
				Buffer.BlockCopy(result, 0, _contentEncryptionKey, 0, Keylength);
				EncryptContentEncryptionKey();
				return true;
			}
			catch (Exception)
			{
				ReportMessage("Crypto - Set Content Encryption Key Failed", Interfaces.Enums.LogLevel.Error);
				return false;
			}
		}
		#endregion

		private void ReportMessage(string message, Interfaces.Enums.LogLevel level = Interfaces.Enums.LogLevel.Debug)
		{
			if (OnReportMessage != null)
				OnReportMessage(this, new OnTextMessageEventArgs(message, level, false));
		}
	}
}
