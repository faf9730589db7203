using System;
using System.IO;
using System.Text;

namespace TomPass
{
	class Utf8File
	{
		//UTF-8のテキストファイルを読み込む。ファイルが無ければ空文字列
		public static string ReadTextFile(string path)
		{
			if (!File.Exists(path))
			{
				return "";
			}
			return File.ReadAllText(path, Encoding.UTF8);
		}
		//UTF-8のテキストファイルを書き込む
		public static void WriteTextFile(string path, string text)
		{
			File.WriteAllText(path, text, Encoding.UTF8);
		}
	}
}
