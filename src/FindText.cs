/*
 * Finds the next file in a folder tree whose text contains a word. The constructor walks the tree
 * once, depth-first with each folder's sorted files before its sorted subfolders, collecting .txt
 * and .chi paths and fixing the starting index. FindNext scans forward from that index, wraps
 * around, and keeps the hit as the start for the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TomPass
{
	class FindText
	{
		private string StartFolder;
		private string StartFile;
		private string FindWord;
		private int FileCount;
		private int FileCur;
		private System.Text.Encoding TomboEncode;
		private const string TomboCrCode = "\r\n";
		private bool isFoundStartFolder;
		private List<string> FileList = new List<string>();

		public FindText(string root, string folder, string file, string word, System.Text.Encoding encode)
		{
			StartFolder = folder;
			StartFile = file;
			FindWord = word;
			TomboEncode = encode;
			FileCount = 0;
			isFoundStartFolder = false;
			GetFileList(root);
		}

		/// <summary>
		/// Searches from FileCur + 1 to the end, then from 0 through FileCur. With 5 files and
		/// FileCur 3, the order is 4, 0, 1, 2, 3. Returns "" when nothing matches.
		/// </summary>
		public string FindNext()
		{
			for (int i = FileCur + 1; i < FileCount; i++)
			{
				if (SearchText(FileList[i], FindWord))
				{
					FileCur = i;
					return FileList[i];
				}
			}
			for (int i = 0; i <= FileCur && i < FileCount; i++)
			{
				if (SearchText(FileList[i], FindWord))
				{
					FileCur = i;
					return FileList[i];
				}
			}
			return "";
		}

		private void GetFileList(string folder)
		{
			if (folder.Equals(StartFolder))
			{
				isFoundStartFolder = true;
			}
			string[] files = Directory.GetFiles(folder);
			Array.Sort(files);
			for (int i = 0; i < files.Length; i++)
			{
				var file = Path.Combine(folder, files[i]);
				if (File.Exists(file))
				{
					var ext = Path.GetExtension(files[i]).ToLower();
					if (ext.Equals(".txt") || ext.Equals(".chi"))
					{
						// With a start file, FileCur becomes its index. Otherwise, the first
						// listed file at or after the start folder sets FileCur one below itself,
						// so FindNext begins on that file.
						if (!(StartFile.Length == 0))
						{
							if (file.Equals(StartFile))
							{
								FileCur = FileCount;
							}
						}
						else if (isFoundStartFolder)
						{
							FileCur = FileCount - 1;
							isFoundStartFolder = false;
						}
						FileList.Insert(FileCount, file);
						FileCount++;
					}
				}
			}
			var dirs = Directory.GetDirectories(folder);
			Array.Sort(dirs);
			for (int i = 0; i < dirs.Length; i++)
			{
				var dir = Path.Combine(folder, dirs[i]);
				if (Directory.Exists(dir))
				{
					GetFileList(dir);
				}
			}
		}

		private bool SearchText(string file, string word)
		{
			// Only .txt files are read, so listed .chi files never match.
			if (Path.GetExtension(file).ToLower().Equals(".txt"))
			{
				if (ReadTxtFile(file, TomboEncode).Contains(word))
				{
					return true;
				}
			}
			return false;
		}

		private string ReadTxtFile(string path, System.Text.Encoding encode)
		{
			string str = "";
			StreamReader sr = null;
			try
			{
				sr = new StreamReader(path, encode);
				while (true)
				{
					var data = sr.ReadLine();
					if (data == null)
					{
						break;
					}
					// Every line, including the last, gets CRLF appended. A read error returns
					// whatever was gathered before it.
					str += (data + TomboCrCode);
				}
				sr.Close();
			}
			catch (Exception)
			{
				if (sr != null)
				{
					sr.Close();
				}
			}
			return str;
		}
	}
}
