/*
 * Holds an error message together with extra context and the time it was recorded.
 */
using System;

namespace SyroVia.Data.Models
{
	class ErrorReport
	{
		internal string AdditionalContext { get; set; }
		internal string ErrorMessage { get; set; }
		internal DateTime Timestamp { get; set; }
	}
}
