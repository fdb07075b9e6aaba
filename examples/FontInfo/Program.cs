using System;
using Font.BMF;

namespace FontInfo
{
	/// <summary>Prints a bitmap font's line height and the width of a string set in it.</summary>
	internal static class Program
	{
		private static void Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("usage: FontInfo.exe font.fnt [text]");
				return;
			}
			BMFont font = new BMFont(args[0]);
			string text = args.Length > 1 ? args[1] : "Hello";
			Console.WriteLine("line height: " + font.LineHeight);
			Console.WriteLine("width of \"" + text + "\": " + font.StringWidth(1, text));
		}
	}
}
