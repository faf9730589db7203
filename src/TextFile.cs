using System;
using System.IO;
using System.Text;

namespace TomPass
{
	class TextFile
	{
		public static int OK = 0;
		public static int READERR_OPEN = -1;
		public static int WRITEERR = -10;

		public static int Status;

		private const string APP_CR_CODE = "\r\n";

		//テキストファイルを読み込み、改行をCRLFにそろえた文字列で返す
		public static string Read(string path, System.Text.Encoding encode)
		{
			Status = OK;
			string temp;
			try
			{
				temp = File.ReadAllText(path, encode);
			}
			catch (Exception)
			{
				Status = READERR_OPEN;
				return null;
			}
			return temp.Replace(APP_CR_CODE, "\n").Replace("\n", APP_CR_CODE);
		}
		//テキストファイルを書き込む
		public static void Write(string path, string text, System.Text.Encoding encode, string crCode)
		{
			Status = OK;
			if (!APP_CR_CODE.Equals(crCode))
			{
				text = text.Replace(APP_CR_CODE, crCode);
			}
			try
			{
				File.WriteAllText(path, text, encode);
			}
			catch (Exception)
			{
				Status = WRITEERR;
			}
		}
	}
}
