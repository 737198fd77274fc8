using System;

namespace Mobile_Password
{
	/// <summary>
	/// The printable ASCII characters (space to ~) and, index for index, their hex codes.
	/// </summary>
	public class Resources
	{
		public static char[] asciiArray=" !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~".ToCharArray();
		/// <summary>
		/// Index i holds the hex code of asciiArray[i], filled in by the static constructor.
		/// </summary>
		public static string[] hexArray=new string[asciiArray.Length];
		static Resources()
		{
			for(int i=0;i<asciiArray.Length;i++)
			{
				// Two uppercase digits, e.g. 'A' (65) becomes "41".
				hexArray[i]=((int)asciiArray[i]).ToString("X2");
			}
		}
	}
}
