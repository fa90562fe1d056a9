/*
 * Repeats an async action until it returns true or the attempt limit is reached.
 */
using System;
using System.Threading.Tasks;
namespace SyroVia.Common
{
    public static class Retryable
    {
        public async static Task<bool> Invoke(Func<Task<bool>> action,
                                             int maximumNumberOfAttempts)
        {
            bool result = false;
            // A limit of zero or less returns false without calling the action. Example: with a
            // limit of 3 and true on the second call, the action runs twice.
            for(int i = 0; i < maximumNumberOfAttempts; i++)
            {
                result = await action();
                if(result) break;
            }
            return result;
        }
    }
}
