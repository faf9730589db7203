/*
 * Reads and writes a password-protected text file. Write prepends 8 random bytes and the 16-byte
 * MD5 of the encoded text, encrypts that block with Blowfish-CBC, and stores it after a 4-byte
 * ASCII tag and the 4-byte little-endian plaintext length. Read reverses these steps and returns
 * the text with line breaks normalized to CRLF. It rejects the file when the length field, the
 * decryption or the checksum disagree. Both methods report their outcome through the shared static
 * Status field, not through exceptions.
 */
using System;
using System.IO;
using System.Text;
using Elskom.Generic.Libs;
namespace TomPass
{
	class ChiFile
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

		/// <summary>
		/// Every Read and Write first resets this to OK, then overwrites it with one of the codes
		/// above on failure. Being static, it is shared by all calls, so check it right after the
		/// call it reports on.
		/// </summary>
		public static int Status;

		private const string APP_CR_CODE = "\r\n";
		/// <summary>
		/// Read also uses this as the file header length, since the 4-byte tag plus the 4-byte
		/// length field is likewise 8 bytes.
		/// </summary>
		private const int DATA_RAND_SIZE = 8;
		private const int DATA_SUM_SIZE = 16;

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

			if (size <= DATA_RAND_SIZE) //壊れていたらサイズ３からエラー
			{
				Status = READERR_SIZE3;
				return str;
			}
			// Bytes 4 to 7 hold the plaintext length little-endian. For example, 10 01 00 00 gives
			// 0x110 = 272. A byte 7 of 0x80 or more makes the value negative.
			int dataSize = buff[7] << 24 | buff[6] << 16 | buff[5] << 8 | buff[4]; //データのサイズ

			if (dataSize < 0)
			{
				Status = READERR_SIZE4;
				return str;
			}

			// The ciphertext also carries the 24 prefix bytes, so it must be longer than dataSize.
			if (size - DATA_RAND_SIZE <= dataSize) //壊れていたらサイズ4からエラー
			{
				Status = READERR_SIZE4;
				return str;
			}
			var enc = new byte[size - DATA_RAND_SIZE];
			Array.Copy(buff, DATA_RAND_SIZE, enc, 0, size - DATA_RAND_SIZE);

			var md5 = System.Security.Cryptography.MD5.Create();
			// The key is the 16-byte MD5 of the ASCII password, and the IV is a fixed 8 ASCII
			// bytes; both must match Write.
			var blowfish = new BlowFish(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(passwd)));
			blowfish.IV = System.Text.Encoding.ASCII.GetBytes("BLOWFISH");
			byte[] dec = null;

			// Any exception from decryption is reported as a wrong password.
			try
			{
				dec = blowfish.DecryptCBC(enc);
			}
			catch
			{
				Status = READERR_PASSWORD;
				return str;
			}


			if (dec.Length < DATA_RAND_SIZE + DATA_SUM_SIZE + dataSize) //出来ないはずだが念のため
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
			byte[] sum2 = md5.ComputeHash(orgdata, 0, dataSize);
			// Decrypting does not by itself prove the password. A mismatch between the stored MD5
			// and the hash of the recovered bytes is reported as a password error.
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
			// When no CRLF occurs, the text is split on LF and rejoined with CRLF, so a\nb becomes
			// a\r\nb. Text that contains any CRLF keeps its lone LFs.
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
			// Only CRLF pairs are rewritten to crCode; lone LFs stay as they are.
			if (!APP_CR_CODE.Equals(crCode))
			{
				text = text.Replace(APP_CR_CODE, crCode);
			}
			byte[] head = System.Text.Encoding.ASCII.GetBytes("BF01");    //ヘッダ
			byte[] rdm = new byte[DATA_RAND_SIZE];      //ランダムデータ（８バイト）
			var rd = System.Security.Cryptography.RandomNumberGenerator.Create();
			rd.GetBytes(rdm);
			var md5 = System.Security.Cryptography.MD5.Create();
			var orgdata = encode.GetBytes(text);      //元データ
			var sum = md5.ComputeHash(orgdata);      //チェックサム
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
			var blowfish = new BlowFish(md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(passwd)))
			{
				IV = System.Text.Encoding.ASCII.GetBytes("BLOWFISH"),
			};
			var enc = blowfish.EncryptCBC(buff);
			BinaryWriter fs = null;
			try
			{
				fs = new BinaryWriter(File.Create(path));
				fs.Write(head);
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
