/*
 * Adds a data key, an expiry date and an approval flag to User.
 */
using System;

namespace SyroVia.Data.Models
{
	class CurrentUser : User
	{
		public string DataKey { get; set; }
		public DateTime ExpiryDate { get; set; }

		public bool IsApproved { get; set; }
	}
}
