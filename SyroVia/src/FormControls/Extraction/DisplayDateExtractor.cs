/*
 * Combines the visible, non-blank control values of a form into one UTC date-time. A TimeSpan
 * value supplies the time of day. A DateTime value, or a string that parses exactly in the given
 * format with the invariant culture and is read as local time, supplies the date. When several
 * controls supply either part, the last one in enumeration order wins; strings that do not parse
 * are skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SyroVia.FormControls.Extraction
{
    /// <summary>
    /// 显示日期断言式
    /// </summary>
    public class DisplayDateExtractor
    {
        private readonly string dateFormat;

        public DisplayDateExtractor(string dateFormat)
        {
            this.dateFormat = dateFormat;
        }

        public DateTime? Extract(IEnumerable<ControlState> controlStates)
        {
            var states = controlStates.Where(e => e.IsVisible && !string.IsNullOrWhiteSpace(e.ValueString)).ToList() ;
            if (states.Any())
            {

                TimeSpan timeOfDay;
                DateTime tempDateTime;
                DateTime? displayDate = null;
                TimeSpan? timeSpan = null;
                object tempValue;
                foreach (var state in states)
                {
                    tempValue = state.Value;
                    if (tempValue is TimeSpan)
                    {
                        timeOfDay = (TimeSpan)tempValue;
                        timeSpan = timeOfDay;
                        continue;
                    }

                    tempValue = state.Value;

                    if (tempValue is DateTime)
                    {
                        tempDateTime = (DateTime)tempValue;
                    }
                    else if (!DateTime.TryParseExact(state.ValueString, this.dateFormat, CultureInfo.InvariantCulture
                    , DateTimeStyles.AssumeLocal, out tempDateTime))
                    {
                        continue;
                    }
                    displayDate = tempDateTime;

                }
                if (displayDate != null)
                {
                    // The time is added only when a date was found, and the local result is then
                    // converted to UTC. For example, a date at midnight plus a 09:30 span gives
                    // 09:30 local, shifted by the local offset. A time with no date yields null.
                    return (timeSpan == null ? displayDate.Value : displayDate.Value.Add(timeSpan.Value))
                        .ToUniversalTime();
                }

            }
            return null;
        }
    }
}
