/*
 * Gives formulas a function, named by FN_SYS_VERSION, that evaluates to
 * VersionInformation.ProductVersion.
 */
using Expressive;
using Expressive.Expressions;
using Expressive.Functions;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls.Expressions.Functions
{

    /// <summary>
    /// Exposes the product version to formulas; any arguments are ignored.
    /// </summary>
    public class DalrinorVersionFunction : FunctionBase
	{
        public DalrinorVersionFunction():base()
		{
		}
        public override string Name
        {
            get
            {

                return ExpressionFunctionName.FN_SYS_VERSION;
            }
        }
        public override object Evaluate( IExpression[] parameters, Context context )
		{
			// The argument expressions are never evaluated, so any side effects they carry do not
			// run.
			return VersionInformation.ProductVersion; 
		}
		
	
	}
}
