/*
 * Returns the device platform as a lowercase name prefixed with "platform.", such as
 * "platform.android" on Android, and ignores any arguments.
 */
using Expressive.Expressions;
using Expressive.Functions;
using System;
using Xamarin.Essentials;

namespace SyroVia.FormControls.Expressions.Functions
{
    public class PlatformFunction : FunctionBase
    {
        public PlatformFunction() { }

        public override string Name => "platform";

        public override object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            var platform = "platform." + DeviceInfo.Platform.ToString().ToLowerInvariant();
            return platform;
        }
    }
}
