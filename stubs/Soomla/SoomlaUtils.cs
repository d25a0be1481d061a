// Stand-in for the Soomla store plug-in (in-app billing): its logging helper, which prints to the console.
using System;

namespace Soomla
{
	public static class SoomlaUtils
	{
		public static void LogDebug(string tag, string message)
		{
			Console.WriteLine(tag + ": " + message);
		}

		public static void LogError(string tag, string message)
		{
			Console.WriteLine(tag + " ERROR: " + message);
		}
	}
}
