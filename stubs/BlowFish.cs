// Stand-in for the Elskom.Generic.Libs package (not served here): only the BlowFish
// members that ChiFile calls. Standard Blowfish in CBC mode with the given IV; the
// cipher itself is BouncyCastle.Cryptography's BlowfishEngine.
using System;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace Elskom.Generic.Libs
{
	public class BlowFish
	{
		private readonly byte[] key;

		public byte[] IV { get; set; }

		public BlowFish(byte[] key)
		{
			this.key = key;
		}

		public byte[] EncryptCBC(byte[] data)
		{
			return Process(true, data);
		}

		public byte[] DecryptCBC(byte[] data)
		{
			return Process(false, data);
		}

		//入力を8バイト単位にゼロで埋め、CBCで処理する
		private byte[] Process(bool encrypt, byte[] data)
		{
			var cipher = new CbcBlockCipher(new BlowfishEngine());
			cipher.Init(encrypt, new ParametersWithIV(new KeyParameter(key), IV));
			var buff = new byte[(data.Length + 7) / 8 * 8];
			Array.Copy(data, buff, data.Length);
			var result = new byte[buff.Length];
			for (int i = 0; i < buff.Length; i += 8)
			{
				cipher.ProcessBlock(buff, i, result, i);
			}
			return result;
		}
	}
}
