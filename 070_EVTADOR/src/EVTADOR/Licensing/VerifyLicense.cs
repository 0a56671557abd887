using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Globalization;

namespace EVTADOR.Licensing
{
	/// <summary>
	/// Verifies signed license files.
	/// </summary>
	public static class VerifyLicense
	{
		// Validates licence based on the key, user giving info and the license.
		private static bool ValidateLicense(string publicXMLKey, byte[] userInfo, byte[] license)
		{
			// Check parameters
			if(publicXMLKey == null || userInfo == null || license == null)
				throw new ArgumentNullException();
			// Empty inputs are rejected before any key is loaded. Because this runs outside
			// Verify's try block, the exception reaches the caller.
			if(publicXMLKey.Length == 0 || userInfo.Length == 0 || license.Length == 0)
				throw new ArgumentException("Parameters can not be empty.");

			// The key must be an RSA public key in XML form. The signature must have been made
			// with SHA-1 over exactly the bytes of the licence's first line.
			RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
			RSA.FromXmlString(publicXMLKey);

			// Verify the data
			return RSA.VerifyData(userInfo, new SHA1CryptoServiceProvider(), license);
		}

		/// <summary>
		/// A static method to check the license.
		/// </summary>
		/// <param name="licenseFile">The license file location - Ex. "license.lic"</param>
		/// <param name="machineId">What machine they should be on.</param>
		/// <param name="rsaPublicKey">Public Key for this product</param>
		/// <returns>Returns true if the license is valid.</returns>
		public static bool Verify(string licenseFile,
			string machineId, 
			string rsaPublicKey)
		{
			string userInfo; // Unused out parameter.
			return Verify(licenseFile,machineId,out userInfo, rsaPublicKey);

		}

		/// <summary>
		/// The relative name license.lic is resolved against the current working directory.
		/// </summary>
		public static bool Verify(string machineId,  string rsaPublicKey)
		{
			return Verify("license.lic",  machineId,  rsaPublicKey);
		}
		/// <summary>
		/// Overloaded Verify to return UserInfo with out value.
		/// </summary>
		/// <param name="licenseFile"></param>
		/// <param name="machineId"></param>
		/// <param name="userInfo"></param>
		/// <param name="rsaPublicKey"></param>
		/// <returns></returns>
		public static bool Verify(string licenseFile, string machineId, out string userInfo, string rsaPublicKey)
		{
			byte[]		licenseData = null;
			byte[]		dataToHash = null;

			userInfo = "";

			StreamReader licenseStream = null;
			try
			{
				// Open the license file
				licenseStream = File.OpenText(licenseFile);

				// Read in the dataToHash
				dataToHash = Convert.FromBase64String(licenseStream.ReadLine());
				// The first line is read as UTF-16 text. The signature covers the decoded bytes,
				// not this string.
				userInfo = Encoding.Unicode.GetString(dataToHash);

				// Read in the signature
				licenseData = Convert.FromBase64String(licenseStream.ReadLine());
			}
			catch
			{
				// A missing file, a missing line or bad Base64 all count as an invalid licence
				// rather than an exception.
				return false;
			}
			finally
			{
				if(licenseStream != null)
					licenseStream.Close();
			}

			// Given the license data, user info, and rsa public key, validate the license.
			if(ValidateLicense(rsaPublicKey, dataToHash, licenseData) )
			{
				// License is good, now check the machine ID or site license.
				string[] splitUserInfo = userInfo.Split('|');

				// Check array for three records
				if(splitUserInfo.Length == 3)
				{
					// check the machine id
					if(0 == String.Compare(splitUserInfo[2], machineId, true, CultureInfo.InvariantCulture))
					{
						// There must be exactly three pipe-separated fields. The third must equal
						// the machine ID, ignoring case, so a|b|12345 matches machine ID 12345.
						return true;
					}
					else if(0 == String.Compare(splitUserInfo[2], "sitelicense", true, CultureInfo.InvariantCulture))
					{
						// The value "sitelicense" in the third field accepts any machine.
						return true;
					}
					else
					{
						return false;  // don't match!
					}
				}
				else
				{
					return false; // didn't split right
				}
			}
			else
			{
				// Reached when the signature does not verify against the key.
				return false; // don't match
			}
		} // Verify
	}
}
