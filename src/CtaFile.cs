/*
 * Uses the same file scheme as the Blowfish variant, but with AES. Write prepends 16 random bytes
 * and the 32-byte SHA-256 of the encoded text. It encrypts that block with AES under the SHA-256
 * of the ASCII password and a fixed 16-byte ASCII IV. It then writes a 4-byte ASCII tag, the
 * little-endian plaintext length and the ciphertext. Read checks the sizes, decrypts exactly the
 * expected byte count, verifies the checksum and returns CRLF-normalized text. Failures are
 * reported in the static Status field.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TomPass
{
	class CtaFile
	{
		public static int OK = 0;
		public static int READERR_OPEN = -1;
		public static int READERR_SIZE1 = -2;
		public static int READERR_SIZE2 = -3;
		public static int READERR_SIZE3 = -4;
		public static int READERR_SIZE4 = -5;
		public static int READERR_SIZE5 = -6;
		public static int READERR_PASSWORD = -7;
		public static int WRITEERR = -10;

		public static int Status;

		private const string APP_CR_CODE = "\r\n";
		private const int DATA_RAND_SIZE = 16;
		private const int DATA_SUM_SIZE = 32;

		//チー暗号化ファイルを読み込み、文字列で返す
		public static string Read(string path, string passwd, System.Text.Encoding encode, string crCode)
		{
			string str = null;
			Status = OK;
			if (passwd.Length == 0)
			{
				Status = READERR_PASSWORD;
				return str;
			}
			FileStream fs;
			int size = 0;
			try
			{
				FileInfo finfo = new FileInfo(path);
				size = (int)finfo.Length;
				fs = File.OpenRead(path);
			}
			catch (Exception)
			{
				Status = READERR_OPEN;
				return str;
			}
			if (size == 0)
			{
				fs.Close();
				Status = READERR_SIZE1;
				return str;
			}
			var buff = new byte[size];
			try
			{
				size = fs.Read(buff, 0, size);
				fs.Close();
			}
			catch (Exception)
			{
				fs.Close();
				Status = READERR_SIZE2;
				return str;
			}

			// 8 is the header length: a 4-byte tag plus the 4-byte plaintext length.
			if (size <= 8) //壊れていたらサイズ３からエラー
			{
				Status = READERR_SIZE3;
				return str;
			}
			int dataSize = buff[7] << 24 | buff[6] << 16 | buff[5] << 8 | buff[4]; //データのサイズ

			if (dataSize < 0)
			{
				Status = READERR_SIZE4;
				return str;
			}

			// The ciphertext also holds the 48-byte prefix, so it must be longer than dataSize.
			if (size - 8 <= dataSize) //壊れていたらサイズ4からエラー
			{
				Status = READERR_SIZE4;
				return str;
			}
			var enc = new byte[size - 8];
			Array.Copy(buff, 8, enc, 0, size - 8);

			// This one SHA-256 instance derives the key here and computes the checksum below. It
			// is cleared only after that second use, except on the decryption-failure path.
			var sha = SHA256.Create();
			var key = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(passwd));
			var iv = System.Text.Encoding.ASCII.GetBytes("AES-256-Rijndael");
			var aes = Aes.Create();
			var decryptor = aes.CreateDecryptor(key, iv);
			// dec is sized to exactly the prefix plus the plaintext; for example, 16 + 32 + 100 =
			// 148 bytes for a 100-byte text.
			var dec = new byte[DATA_RAND_SIZE + DATA_SUM_SIZE + dataSize];
			var msIn = new MemoryStream(enc);
			var decryptionStream = new CryptoStream(msIn, decryptor, CryptoStreamMode.Read);
			int totalBytesRead = 0;
			int bytesRead = 0;
			try
			{
				// CryptoStream.Read may return fewer bytes than asked. The loop keeps reading
				// until dec is full or a read returns 0.
				do
				{
					bytesRead = decryptionStream.Read(dec, totalBytesRead, DATA_RAND_SIZE + DATA_SUM_SIZE + dataSize - totalBytesRead);
					totalBytesRead += bytesRead;
				} while (bytesRead > 0 && totalBytesRead < DATA_RAND_SIZE + DATA_SUM_SIZE + dataSize);
			}
			catch
			{
				// A decryption exception, such as a padding error under a wrong key, is reported
				// as a wrong password.
				msIn.Close();
				sha.Clear();
				aes.Clear();
				Status = READERR_PASSWORD;
				return str;
			}
			msIn.Close();
			aes.Clear();

			// Getting fewer decrypted bytes than the length field promised means the header and
			// the ciphertext disagree.
			if (totalBytesRead != DATA_RAND_SIZE + DATA_SUM_SIZE + dataSize) //サイズが復号データより大きい（壊れている）場合
			{
				Status = READERR_SIZE5;
				return str;
			}

			//チェックサムアルゴリズムを使用します
			//ハッシュ値が添付してありますので、解読結果と照合します
			//照合が成功すれば「平文」を開きます
			byte[] sum1 = new byte[DATA_SUM_SIZE];
			Array.Copy(dec, DATA_RAND_SIZE, sum1, 0, DATA_SUM_SIZE);
			byte[] orgdata = new byte[dataSize];
			Array.Copy(dec, DATA_RAND_SIZE + DATA_SUM_SIZE, orgdata, 0, dataSize);
			byte[] sum2 = sha.ComputeHash(orgdata);
			sha.Clear();
			// Only a matching SHA-256 checksum confirms the password; a mismatch is reported as a
			// password error.
			for (int i = 0; i < DATA_SUM_SIZE; i++)
			{
				if (sum1[i] != sum2[i]) //整合性が無かったらパスワードエラー
				{
					Status = READERR_PASSWORD;
					return str;
				}
			}

			var temp = encode.GetString(orgdata);
			var cr = new[] { APP_CR_CODE };
			var lines = temp.Split(cr, StringSplitOptions.None);
			// Splits on CRLF, falls back to LF when no CRLF occurs, and rejoins with CRLF.
			if (lines.Length == 1)
			{
				cr[0] = "\n";
				lines = temp.Split(cr, StringSplitOptions.None);
			}
			str = "";
			for (int i = 0; i < lines.Length; i++)
			{
				str += lines[i];
				if (i != (lines.Length - 1))
				{
					str += APP_CR_CODE;
				}
			}
			return str;
		}
		//チー暗号化ファイルを書き込む
		public static void Write(string path, string text, string passwd, System.Text.Encoding encode, string crCode)
		{
			Status = OK;
			if (!APP_CR_CODE.Equals(crCode))
			{
				text = text.Replace(APP_CR_CODE, crCode);
			}

			byte[] head = System.Text.Encoding.ASCII.GetBytes("CA01");    //ヘッダ
			byte[] rdm = new byte[DATA_RAND_SIZE];      //ランダムデータ
			var rd = RandomNumberGenerator.Create();
			rd.GetBytes(rdm);
			var sha = SHA256.Create();
			var orgdata = encode.GetBytes(text);      //元データ
			var sum = sha.ComputeHash(orgdata);      //チェックサム
			//暗号化作業
			byte[] size = new[]{    //データサイズ（４バイト）
			(byte) (orgdata.Length & 0xff),
			(byte) ((orgdata.Length >> 8) & 0xff),
			(byte) ((orgdata.Length >> 16) & 0xff),
			(byte) ((orgdata.Length >> 24) & 0xff) };
			var buff = new byte[DATA_RAND_SIZE + DATA_SUM_SIZE + orgdata.Length]; //暗号化前データを作る
			Array.Copy(rdm, 0, buff, 0, DATA_RAND_SIZE);
			Array.Copy(sum, 0, buff, DATA_RAND_SIZE, DATA_SUM_SIZE);
			Array.Copy(orgdata, 0, buff, DATA_RAND_SIZE + DATA_SUM_SIZE, orgdata.Length);
			// The 32-byte SHA-256 of the ASCII password gives an AES-256 key. The IV is the fixed
			// 16 ASCII bytes that Read expects.
			var key = sha.ComputeHash(System.Text.Encoding.ASCII.GetBytes(passwd));
			var iv = System.Text.Encoding.ASCII.GetBytes("AES-256-Rijndael");
			var aes = Aes.Create();
			var encryptor = aes.CreateEncryptor(key, iv);
			var msEnc = new MemoryStream();
			var encryptionStream = new CryptoStream(msEnc, encryptor, CryptoStreamMode.Write);
			encryptionStream.Write(buff, 0, buff.Length);
			// FlushFinalBlock writes the last padded block into msEnc; calling ToArray before it
			// would leave that block out.
			encryptionStream.FlushFinalBlock();
			var enc = msEnc.ToArray();
			encryptionStream.Close();
			msEnc.Close();
			sha.Clear();
			aes.Clear();
			BinaryWriter fs = null;
			try
			{
				fs = new BinaryWriter(File.Create(path));
				fs.Write(head);
				// The length field is written unencrypted between the tag and the ciphertext,
				// where Read takes it from bytes 4 to 7.
				fs.Write(size);
				fs.Write(enc);
				fs.Close();
			}
			catch (Exception)
			{
				fs?.Close();
				Status = WRITEERR;
			}
		}
	}
}
