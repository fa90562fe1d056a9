/*
 * Runs an action only after AttemptAction has been called the set number of times, each call
 * coming within the time window after the previous one. A longer gap restarts the count, and the
 * count also resets once the action runs.
 */
using System;

namespace SyroVia.Common
{
    class ActionAfter
    {
        readonly int _occurences;
        readonly TimeSpan _inTime;
        private int occurences;
        private DateTime start = DateTime.MinValue;

        public ActionAfter(int occurences,TimeSpan inTime)
        {
            _occurences = occurences;
            _inTime = inTime;
        }
        
        public void AttemptAction(Action action)
        {
            var now = DateTime.UtcNow;

            if (now - start > _inTime)
            {
                occurences = 0;
            }

            start = now;
            occurences++;

            if (occurences < _occurences) return;
            
            action();
            occurences = 0;
        }

    }
}
