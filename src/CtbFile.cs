/*
 * Stores text encrypted with AES under a key derived by PBKDF2-HMAC-SHA256. A 44-byte header holds
 * the tag at 0, the plaintext length at 4, the IV at 8, the salt at 24 and the iteration count at
 * 40, with integers little-endian. The encrypted body is the 32-byte SHA-256 of the plaintext
 * followed by the plaintext. A per-device calibration bounds the iteration counts: CalibrateLevel
 * times PBKDF2, SetDeviceCalibration stores a result, and the write and read limits derive from
 * it. Read and Write report their outcomes through the static Status field.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace TomPass
{
	class CtbFile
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
		//Pbkdf2イテレーション回数。書き込みは校正値×70、読み込みは校正値×100 を上限とする
		static int deviceCalLevel = 0; //端末キャリブレーション結果。0は未測定
		/// <summary>
		/// Returns LEVEL_COUNT (100000) until SetDeviceCalibration has stored a value.
		/// </summary>
		static int DeviceCalLevel() => deviceCalLevel == 0 ? LEVEL_COUNT : deviceCalLevel;
		static int DeviceWriteMaxLevel() 
		{ 
			// The product is computed in long so a large calibration cannot overflow.
			// Uncalibrated, 100000 × 70 gives 7,000,000, and the result is clamped to
			// 1..HARD_WRITE_MAX.
			long v = (long)DeviceCalLevel() * 70; 
			if (v > HARD_WRITE_MAX) v = HARD_WRITE_MAX; 
			if (v < 1) v = 1; 
			return (int)v;
 		} //書き込み時の反復回数の上限
		static int DeviceReadMaxLevel() 
		{ 
			// Uncalibrated, 100000 × 100 gives 10,000,000, which equals the floor; a calibration
			// of 300000 allows 30,000,000. Calibration × 70 never exceeds this limit, so a file
			// written under the same calibration always passes Read's count check.
			long v = (long)DeviceCalLevel() * 100; 
			if (v < HARD_READ_MIN) v = HARD_READ_MIN; 
			if (v > int.MaxValue) v = int.MaxValue; 
			return (int)v;
		} //読み込み時の反復回数の上限

		const string APP_CR_CODE = "\r\n";
		const int DATA_SUM_SIZE = 32;

		const string FILE_MAGIC = "CB01";
		const int HEADER_SIZE = 44;
		const int SALT_SIZE = 16;
		const int IV_SIZE = 16;
		const int LEVEL_COUNT = 100000;
		const int KEY_SIZE = 32;
		const int HARD_WRITE_MAX = 100000000; //書き込みの絶対上限
		const int HARD_READ_MIN = 10000000;

		public static void SetDeviceCalibration(int level) //端末キャリブレーション結果を設定する
		{
			// Values below 1 are ignored, so once a calibration is set it cannot return to the
			// default.
			if (level >= 1) deviceCalLevel = level;
		}

		public static string Read(string path, string passwd, System.Text.Encoding encode, string crCode) //暗号化ファイルを読み込み、文字列で返す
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
			// At least one byte must follow the 44-byte header.
			if (size <= HEADER_SIZE)
			{
				Status = READERR_SIZE3; //壊れていたらサイズ３からエラー
				return str;
			}

			// An unknown tag is reported the same way as a failed integrity check.
			var p = string.Format("{0}{1}{2}{3}", (char)buff[0], (char)buff[1], (char)buff[2], (char)buff[3]); //ファイルマジック
			if (!p.Equals(FILE_MAGIC)) //非対応の形式は整合性不一致と同じく復号失敗とする
			{
				Status = READERR_PASSWORD;
				return str;
			}
			int dataSize = ReadInt32LE(buff, 4); //暗号化データのサイズ
			int level = ReadInt32LE(buff, 40); //反復回数
			if (dataSize < 0)
			{
				Status = READERR_SIZE4;
				return str;
			}
			// The count comes from the file, so it is checked against the device read limit before
			// PBKDF2 runs with it.
			if (level < 1 || level > DeviceReadMaxLevel())
			{
				Status = READERR_PASSWORD; //大きいレベル値が入力されると、反復に時間がかかり過ぎてフリーズ状態となってしまう
				return str;
			}

			// The body holds the 32-byte checksum and the cipher padding on top of the plaintext,
			// so it must be longer than dataSize.
			if (size - HEADER_SIZE <= dataSize) //壊れていたらサイズ4からエラー
			{
				Status = READERR_SIZE4;
				return str;
			}

			//ヘッダからソルトとIVを取り出し、パスワードから鍵を導出する
			var iv = new byte[IV_SIZE];
			Array.Copy(buff, 8, iv, 0, IV_SIZE);
			var salt = new byte[SALT_SIZE];
			Array.Copy(buff, 24, salt, 0, SALT_SIZE);
			var enc = new byte[size - HEADER_SIZE];
			Array.Copy(buff, HEADER_SIZE, enc, 0, size - HEADER_SIZE);

			// Using the header's salt and count reproduces the key that Write derived.
			var key = DeriveKey(passwd, salt, level);
			//復号
			var aes = Aes.Create();
			var decryptor = aes.CreateDecryptor(key, iv);
			var dec = new byte[DATA_SUM_SIZE + dataSize];
			var msIn = new MemoryStream(enc);
			var decryptionStream = new CryptoStream(msIn, decryptor, CryptoStreamMode.Read);
			int totalBytesRead = 0;
			int bytesRead = 0;
			try
			{
				do
				{
					// The loop repeats because a single CryptoStream.Read may return fewer bytes
					// than asked; it stops when dec is full or a read returns 0.
					bytesRead = decryptionStream.Read(dec, totalBytesRead, DATA_SUM_SIZE + dataSize - totalBytesRead);
					totalBytesRead += bytesRead;
				} while (bytesRead > 0 && totalBytesRead < DATA_SUM_SIZE + dataSize);
			}
			catch
			{
				msIn.Close();
				aes.Clear();
				Status = READERR_PASSWORD; //パスワード違い（鍵が違うため復号できない）
				return str;
			}
			msIn.Close();
			aes.Clear();

			// Getting fewer decrypted bytes than the length field promised means the header and
			// the ciphertext disagree.
			if (totalBytesRead != DATA_SUM_SIZE + dataSize) //サイズが復号データより大きい（壊れている）場合
			{
				Status = READERR_SIZE5;
				return str;
			}

			//復号の結果が正しければ平文と一致するチェックサムを照合する
			byte[] sum1 = new byte[DATA_SUM_SIZE];
			Array.Copy(dec, 0, sum1, 0, DATA_SUM_SIZE);
			byte[] orgdata = new byte[dataSize];
			Array.Copy(dec, DATA_SUM_SIZE, orgdata, 0, dataSize);
			var sha = SHA256.Create();
			byte[] sum2 = sha.ComputeHash(orgdata);
			sha.Clear();
			// A mismatch between the stored checksum and the SHA-256 of the recovered bytes is
			// reported as a wrong password.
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

		public static void Write(string path, string text, string passwd, System.Text.Encoding encode, string crCode, int level) //暗号化ファイルを書き込む
		{
			Status = OK;
			// Counts above the write limit are lowered to it. Counts below 1 take 100000, or the
			// write limit if that is smaller. For example, level 0 on an uncalibrated device gives
			// min(100000, 7,000,000) = 100000.
			if (level > DeviceWriteMaxLevel()) //保存時のフリーズ防止
			{
				level = DeviceWriteMaxLevel();
			}

			if (level < 1)
			{
				level = Math.Min(LEVEL_COUNT, DeviceWriteMaxLevel());
				if (level < 1) level = 1;
			}
			if (!APP_CR_CODE.Equals(crCode))
			{
				text = text.Replace(APP_CR_CODE, crCode);
			}
			byte[] head = System.Text.Encoding.ASCII.GetBytes(FILE_MAGIC);    //ファイルマジック
			//暗号化作業
			var sha = SHA256.Create();
			var orgdata = encode.GetBytes(text);      //元データ
			var sum = sha.ComputeHash(orgdata);      //チェックサム
			byte[] size = ToInt32LE(orgdata.Length);    //平文のサイズ（4バイト）
			byte[] salt = new byte[SALT_SIZE];
			// A fresh random salt and IV on every write give the same text and password a
			// different file each time.
			RandomNumberGenerator.Create().GetBytes(salt);
			byte[] iv = new byte[IV_SIZE];
			RandomNumberGenerator.Create().GetBytes(iv);
			//ヘッダ（44バイト）
			var hdr = new byte[HEADER_SIZE];
			Array.Copy(head, 0, hdr, 0, 4);
			Array.Copy(size, 0, hdr, 4, 4);
			Array.Copy(iv, 0, hdr, 8, IV_SIZE);
			Array.Copy(salt, 0, hdr, 24, SALT_SIZE);
			// The stored count is the one actually used after clamping, so Read derives the same
			// key.
			Array.Copy(ToInt32LE(level), 0, hdr, 40, 4);
			var buff = new byte[DATA_SUM_SIZE + orgdata.Length];    //暗号化前データを作る
			Array.Copy(sum, 0, buff, 0, DATA_SUM_SIZE);
			Array.Copy(orgdata, 0, buff, DATA_SUM_SIZE, orgdata.Length);
			var key = DeriveKey(passwd, salt, level);
			var aes = Aes.Create();
			var encryptor = aes.CreateEncryptor(key, iv);
			var msEnc = new MemoryStream();
			var encryptionStream = new CryptoStream(msEnc, encryptor, CryptoStreamMode.Write);
			encryptionStream.Write(buff, 0, buff.Length);
			// Writes the final padded block into msEnc before ToArray copies it out.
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
				fs.Write(hdr);
				fs.Write(enc);
				fs.Close();
			}
			catch (Exception)
			{
				fs?.Close();
				Status = WRITEERR;
			}
		}

		static byte[] ToInt32LE(int value)
		{ //4バイトのリトルエンディアン
			return new byte[] {
				(byte) (value & 0xff),
				(byte) ((value >> 8) & 0xff),
				(byte) ((value >> 16) & 0xff),
				(byte) ((value >> 24) & 0xff)
			};
		}

		/// <summary>
		/// Reads four bytes as a little-endian value. For example, A0 86 01 00 gives 0x186A0 =
		/// 100000. A top byte of 0x80 or more gives a negative result, which the callers check.
		/// </summary>
		static int ReadInt32LE(byte[] buff, int offset) => buff[offset + 3] << 24 | buff[offset + 2] << 16 | buff[offset + 1] << 8 | buff[offset];

		static byte[] DeriveKey(string passwd, byte[] salt, int level)
		{ //パスワードからPBKDF2-HMAC-SHA256で鍵を導出する
			// The same password bytes, salt and level always give the same 32-byte key; the cost
			// grows linearly with level.
			return new Rfc2898DeriveBytes(System.Text.Encoding.ASCII.GetBytes(passwd), salt, level, HashAlgorithmName.SHA256).GetBytes(KEY_SIZE);
		}

		public static int CalibrateLevel(int targetMs) //この端末のPBKDF2反復回数を計測する
		{ //PBKDF2-HMAC-SHA256を、目標にする時間で計算できる最大の反復回数
			var salt = new byte[SALT_SIZE];
			RandomNumberGenerator.Create().GetBytes(salt);
			var pass = "CALIBRATE0";
			var testLevel = 10000; //よくある1000回は端末によっては短すぎて計測誤差になるので、まず1万回で測る
			DeriveKey(pass, salt, 10); //計測前に暗号関係の機能を暖めておく
			var sw = System.Diagnostics.Stopwatch.StartNew();
			DeriveKey(pass, salt, testLevel);
			double ms = sw.Elapsed.TotalMilliseconds;
			// A run under 3 ms is too short to time reliably, so fast devices are timed again at
			// 100000 iterations.
			if (ms < 3)
			{
				testLevel = LEVEL_COUNT; //1万回でも速すぎる高速な端末は10万回で測る
				sw.Restart();
				DeriveKey(pass, salt, testLevel);
				ms = sw.Elapsed.TotalMilliseconds;
			}

			// A zero reading would divide by zero, so the default count is returned.
			if (ms <= 0) return LEVEL_COUNT;
			// Scales linearly. For example, 10000 iterations in 50 ms with targetMs 500 gives
			// 10000 × 500 / 50 = 100000. The result is then clamped to 1..int.MaxValue.
			long level = (long)(testLevel * (double)targetMs / ms);
			if (level < 1) level = 1;
			if (level > int.MaxValue) level = int.MaxValue;
			return (int)level;
		}
	}
}
