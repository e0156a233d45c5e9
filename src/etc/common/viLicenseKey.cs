using System;
using System.Security.Cryptography;
using System.Text;

namespace etc.common
{
	public enum viEdition
	{
		XValid = 1
	}

	/// <summary>
	/// A licence key XXXXX-XXXXX-XXXXXX-XXXXX: 21 base-32 characters carrying 13 bytes, the
	/// edition (1 byte), the expiry date as days since 2000-01-01 (3 bytes), a serial (2 bytes)
	/// and a check value over those six bytes (7 bytes).
	/// </summary>
	public class viLicenseKey
	{
		private const string m_strAlphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
		private static readonly DateTime m_dtBase = new DateTime(2000, 1, 1);
		private static readonly byte[] m_arrSeal = Encoding.ASCII.GetBytes("viLicenseKey/XValid/seal");

		/// <summary>
		/// Returns the days left on the key; throws with a message for the user when the key is
		/// malformed, altered, for another edition or expired.
		/// </summary>
		public static int CheckValid(string key, viEdition edition)
		{
			byte[] data = Decode(key);
			if( data == null )
				throw new Exception("The license key is not valid.");
			byte[] check = Check(data);
			for( int i=0; i < 7; i++ )
			{
				if( data[6+i] != check[i] )
					throw new Exception("The license key is not valid.");
			}
			if( data[0] != (byte)edition )
				throw new Exception("The license key is for another edition of the product.");
			DateTime expiry = m_dtBase.AddDays((data[1] << 16) | (data[2] << 8) | data[3]);
			int days = (expiry - DateTime.Today).Days;
			if( days < 0 )
				throw new Exception("The license key expired on " + expiry.ToShortDateString() + ".");
			return days;
		}

		/// <summary>
		/// An evaluation key for the edition that expires the given number of days from today.
		/// </summary>
		public static string GenerateFor(int days, viEdition edition)
		{
			int day = (DateTime.Today.AddDays(days) - m_dtBase).Days;
			byte[] serial = new byte[2];
			new RNGCryptoServiceProvider().GetBytes(serial);
			byte[] data = new byte[13];
			data[0] = (byte)edition;
			data[1] = (byte)(day >> 16);
			data[2] = (byte)(day >> 8);
			data[3] = (byte)day;
			data[4] = serial[0];
			data[5] = serial[1];
			Array.Copy(Check(data), 0, data, 6, 7);
			return Encode(data);
		}

		private static byte[] Check(byte[] data)
		{
			return new HMACSHA256(m_arrSeal).ComputeHash(data, 0, 6);
		}

		private static string Encode(byte[] data)
		{
			StringBuilder key = new StringBuilder();
			for( int i=0; i < 21; i++ )
			{
				int value = 0;
				for( int b=0; b < 5; b++ )
				{
					int bit = i * 5 + b;
					value = (value << 1) | (bit < 104 ? (data[bit / 8] >> (7 - bit % 8)) & 1 : 0);
				}
				key.Append(m_strAlphabet[value]);
				if( i == 4 || i == 9 || i == 15 )
					key.Append('-');
			}
			return key.ToString();
		}

		private static byte[] Decode(string key)
		{
			if( key == null || key.Length != 24 || key[5] != '-' || key[11] != '-' || key[18] != '-' )
				return null;
			byte[] data = new byte[13];
			string chars = key.Replace("-", "");
			if( chars.Length != 21 )
				return null;
			for( int i=0; i < 21; i++ )
			{
				int value = m_strAlphabet.IndexOf(chars[i]);
				if( value < 0 )
					return null;
				for( int b=0; b < 5; b++ )
				{
					int bit = i * 5 + b;
					if( bit < 104 && ((value >> (4 - b)) & 1) == 1 )
						data[bit / 8] |= (byte)(1 << (7 - bit % 8));
				}
			}
			return data;
		}
	}
}
