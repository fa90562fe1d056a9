/*
 * Checks UK postcodes against a regular expression, turns a valid postcode into a Position by
 * looking up its outward part in PostcodeLookup, and measures the great-circle distance between
 * two positions in kilometres. An invalid or unknown postcode gives Position.Empty, and a position
 * at (0,0) makes the distance 0.
 */
using System;

namespace Dalrinor.Expressions.Functions.Distance
{
	public static partial class DistanceHelper
	{
		public static bool IsValidPostcode(string input)
		{
			// Returning false on null keeps Match from being called with null; the pattern is
			// anchored and matches only upper-case text.
			if (input == null)
			{
				return false;
			}
			var r = new System.Text.RegularExpressions.Regex("^(([A-Z]{1,2}[0-9][A-Z0-9]?|ASCN|STHL|TDCU|BBND|[BFS]IQQ|PCRN|TKCA) ?[0-9][A-Z]{2}|BFPO ?[0-9]{1,4}|(KY[0-9]|MSR|VG|AI)[ -]?[0-9]{4}|[A-Z]{2} ?[0-9]{2}|GE ?CX|GIR ?0A{2}|SAN ?TA1)$", System.Text.RegularExpressions.RegexOptions.Compiled);
			return r.Match(input).Success;
		}

		public static Position PositionFromPostcode(string postcode)
		{
			// An invalid postcode leaves outward empty.
			ParseStringToUkPostcode(postcode, out var outward, out var _);
			var found = PostcodeLookup.TryGetValue(outward, out var position);
			// A missing outward code falls back to Position.Empty.
			return !found ? Position.Empty : position;
		}

		public static float DistanceBetween(string startPostcode, string endPostcode)
		{
			var startPosition = PositionFromPostcode(startPostcode);
			var endPosition = PositionFromPostcode(endPostcode);
			return DistanceBetween(startPosition, endPosition);
		}

		public static float DistanceBetween(Position start, Position end)
		{
			if ((start.Latitude == 0.0 && start.Longitude == 0.0) || (end.Latitude == 0.0 && end.Longitude == 0.0) || (Math.Abs(start.Latitude - end.Latitude) < 0.0 && Math.Abs(start.Longitude - end.Longitude) < 0.0))
			{
				return 0;
			}

			var degreesToRadians = Math.PI/180;
			var lat1 = start.Latitude*degreesToRadians;
			var lat2 = end.Latitude*degreesToRadians;

			var lon1 = start.Longitude;
			var lon2 = end.Longitude;

			var lonDiff = lon1 - lon2;
			var lon = lonDiff*degreesToRadians;

			// Spherical law of cosines: this is the cosine of the central angle between the two
			// points.
			var dist = (Math.Sin(lat1)*Math.Sin(lat2)+Math.Cos(lat1)*Math.Cos(lat2)* Math.Cos(lon));

			// Rounding can push the value just above 1, and Acos would then return NaN.
			if (dist > 1)
			{
				dist = 1;
			}

			dist = Math.Acos(dist) * 180/Math.PI;
			// Each degree counts as 60 nautical miles, and 1.1515 turns that into statute miles;
			// one degree gives 69.09 miles, about 111.19 km after the next line.
			dist *= 60 * 1.1515;
			dist *= 1.609344;

			return (float)dist;
		}

		private static string ParseStringToUkPostcode(string inputPostcode, out string outward, out string inward)
		{
			outward = "";
			inward = "";
			if (!IsValidPostcode(inputPostcode))
			{
				return "";
			}
			var postcode = inputPostcode;
			postcode = postcode.Replace(" ", "").Trim();
			// The last three characters form the inward part, so "SW1A 1AA" becomes "SW1A1AA",
			// with outward "SW1A" and inward "1AA".
			outward = postcode.Substring(0, postcode.Length - 3);
			inward = postcode.Substring(Math.Max(0, postcode.Length - 3));
			postcode = outward + " " + inward;
			return postcode;
		}
	}
}
