/*
 * String extensions over the libphonenumber library: each parses the text with a default region of
 * "US" for numbers written without a country code, then validates, formats or splits it. Blank
 * input and parse failures give false or null instead of exceptions.
 */
using System;
using PhoneNumbers;


namespace Valrirex.Library.LibPhoneNumbers {

	public static class StringExtensions
	{
		public static Boolean IsValidPhoneNumber(this string phoneNumber, string sourceRegion = "US")
		{
			if (string.IsNullOrWhiteSpace(phoneNumber)) return false;

			PhoneNumberUtil phoneUtil = PhoneNumberUtil.GetInstance();
			PhoneNumber doc;

			try
			{
				doc = phoneUtil.Parse(phoneNumber, sourceRegion);
			}
			catch
			{
				return false;
			}

			return phoneUtil.IsValidNumber(doc);
		}

		/// <summary>
		/// Formats without checking validity, so a parseable but invalid number still gets an E.164
		/// string.
		/// </summary>
		public static string ToE164(this string phoneNumber, string sourceRegion = "US")
		{
			if (string.IsNullOrWhiteSpace(phoneNumber)) return null;

			PhoneNumberUtil phoneUtil = PhoneNumberUtil.GetInstance();
			PhoneNumber doc;

			try
			{
				doc = phoneUtil.Parse(phoneNumber, sourceRegion);
			}
			catch
			{
				return null;
			}

			string result = phoneUtil.Format(doc, PhoneNumberFormat.E164);

			return result;
		}

		/// <summary>
		/// Formats with the library's INTERNATIONAL layout and, like ToE164, does not check
		/// validity first.
		/// </summary>
		public static string ToE123(this string phoneNumber, string sourceRegion = "US")
		{
			if (string.IsNullOrWhiteSpace(phoneNumber)) return null;

			PhoneNumberUtil phoneUtil = PhoneNumberUtil.GetInstance();
			PhoneNumber doc;

			try
			{
				doc = phoneUtil.Parse(phoneNumber, sourceRegion);
			}
			catch
			{
				return null;
			}

			string result = phoneUtil.Format(doc, PhoneNumberFormat.INTERNATIONAL);

			return result;
		}

		//ToE123
		public static string ToInternationalPhoneFormat(this string phoneNumber, string sourceRegion = "US")
		{
			return ToE123(phoneNumber, sourceRegion);
		}

		//ParseE123
		public static bool ParseInternationalPhoneFormat(this string e123, out string countryCode, out string areaCode, out string phone, out string ext, string sourceRegion = "US")
		{
			return ParseE123(e123, out countryCode, out areaCode, out phone, out ext, sourceRegion);
		}


		/// <summary>
		/// The out values start empty and stay empty whenever false is returned. The national
		/// number is split at the geographic area code length: for a US number with a three-digit
		/// area code, its first three digits become areaCode and the other seven become phone,
		/// while a length of 0 gives an empty areaCode and the whole national number in phone.
		/// </summary>
		public static bool ParseE123(this string e123, out string countryCode, out string areaCode, out string phone, out string ext, string sourceRegion = "US")
		{
			countryCode = "";
			areaCode = "";
			phone = "";
			ext = "";

			if (string.IsNullOrWhiteSpace(e123)) return false;

			PhoneNumberUtil phoneUtil = PhoneNumberUtil.GetInstance();
			PhoneNumber doc;

			try
			{
				doc = phoneUtil.Parse(e123, sourceRegion);
			}
			catch
			{
				return false;
			}

			bool bIsValid = phoneUtil.IsValidNumber(doc);

			if (!bIsValid) return false;

			countryCode = doc.CountryCode.ToString();

			string sNationalNumber = phoneUtil.GetNationalSignificantNumber(doc);

			int iLength = phoneUtil.GetLengthOfGeographicalAreaCode(doc);

			areaCode = sNationalNumber.Substring(0, iLength);

			phone = sNationalNumber.Substring(iLength);

			ext = doc.Extension;

			return true;
		}
	}		
}
