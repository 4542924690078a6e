/*
 * Builds a native iOS ad request handle from a managed AdRequest. It first creates an empty
 * request through Externs and then copies each field into it. Optional fields are sent only when
 * they are set, and the handle is returned to the caller.
 */
namespace GoogleMobileAds.iOS 
{
    using GoogleMobileAds.Common;
    using System;
    using System.Collections.Generic;
    using GoogleMobileAds.Api;
    using UnityEngine;

    internal class Utils
    {
        public Utils()
        {
        }

		public static IntPtr BuildAdRequest(AdRequest request)
		{
			IntPtr requestPtr = Externs.GADUCreateRequest();

			// Add Keywords
			foreach (string keyword in request.Keywords)
			{
				Externs.GADUAddKeyword(requestPtr, keyword);
			}

			// Add test devices
			foreach (string deviceId in request.TestDevices)
			{
				Externs.GADUAddTestDevice(requestPtr, deviceId);
			}

			// Add birthday
			if (request.Birthday != null)
			{
				// Birthday is nullable, and the cast unwraps it so that year, month and day can be
				// passed as separate integers.
				DateTime birthday = (DateTime)request.Birthday;
				Externs.GADUSetBirthday(requestPtr, birthday.Year, birthday.Month, birthday.Day);
			}

			// Add gender
			if (request.Gender != null)
			{
				// The gender enum crosses over as its integer value, so Unknown, Male and Female
				// become 0, 1 and 2.
				Externs.GADUSetGender(requestPtr, (int)request.Gender);
			}
			
			// Add child directed treatment tag
			if (request.TagForChildDirectedTreatment != null)
			{
				Externs.GADUTagForChildDirectedTreatment(requestPtr, (bool)request.TagForChildDirectedTreatment);
			}

			// Add extras
			foreach (KeyValuePair<string, string> entry in request.Extras)
			{
				Externs.GADUSetExtra(requestPtr, entry.Key, entry.Value);
			}

			// Set the request agent
			Externs.GADUSetRequestAgent(requestPtr, "unity-3.0.3");

			// Nothing here frees the native request, so it passes to the caller along with the
			// pointer.
			return requestPtr;
		}
    }
}
