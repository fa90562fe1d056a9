/*
 * Holds an immutable latitude and longitude pair in single precision; Empty, at (0,0), marks an
 * unknown location.
 */
using System;

namespace Dalrinor.Expressions.Functions.Distance
{
	public readonly struct Position
	{
		public static Position Empty => new Position(0f,0f);

		public float Latitude { get; }

		public float Longitude { get; }

		public Position(float latitude, float longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public Position(double latitude, double longitude)
		{
			// Double inputs are narrowed to float, so some precision is lost.
			Latitude = System.Convert.ToSingle(latitude);
			Longitude = System.Convert.ToSingle(longitude);
		}
	}
}
