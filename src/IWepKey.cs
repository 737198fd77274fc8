using System;

namespace Mobile_Password
{
	/// <summary>
	/// Interface of the WEP key, as used by WEPKeyGen.
	/// </summary>
	public interface IWepKey
	{
		/// <summary>
		/// Returns the hex of a new random key of length printable characters.
		/// </summary>
		string GenerateStrongKey(int length);
		string StringToHex();
		string GetWepKey
		{
			get;
		}
	}
}
