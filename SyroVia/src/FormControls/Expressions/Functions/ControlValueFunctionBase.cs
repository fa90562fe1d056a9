/*
 * Base for formula functions that read control values from stored form data. It holds the
 * repositories, the record-index provider and a value converter for subclasses, and it parses the
 * shared FormName.controlName argument. Subclasses supply Name and Evaluate and evaluate their
 * parameter expressions against Variables.
 */
using Expressive.Expressions;
using System;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.ViewModels;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal abstract class ControlValueFunctionBase : Expressive.Functions.IFunction
    {
        private readonly IFormDataRepository _formDataRepository;
        private readonly IFormVersionRepository _formVersionRepository;
        private readonly IRecordIndexIdProvider _recordIndexIdProvider;
        /// <summary>
        /// Each function instance creates its own converter rather than receiving one.
        /// </summary>
        private readonly IFormControlValueConverter _formControlValueConverter = new FormControlValueConverter();
        private System.Collections.Generic.IDictionary<string, object> _variables;

        protected ControlValueFunctionBase(IFormVersionRepository formVersionRepository, IFormDataRepository formDataRepository, IRecordIndexIdProvider recordIndexIdProvider)
        {
            _formVersionRepository = formVersionRepository;
            _formDataRepository = formDataRepository;
            _recordIndexIdProvider = recordIndexIdProvider;
        }

        protected IFormControlValueConverter FormControlValueConverter => _formControlValueConverter;

        protected IFormDataRepository FormDataRepository => _formDataRepository;

        protected IFormVersionRepository FormVersionRepository => _formVersionRepository;

        protected IRecordIndexIdProvider RecordIndexIdProvider => _recordIndexIdProvider;

        /// <summary>
        /// Read from the provider on every access, so it gives the record index at evaluation time,
        /// not at construction.
        /// </summary>
        protected int? RecordIndexId => RecordIndexIdProvider.GetRecordIndexId();

        public System.Collections.Generic.IDictionary<string, object> Variables
        {
            get => _variables;
            set => _variables = value;
        }

        public abstract string Name { get; }

        public abstract object Evaluate(IExpression[] parameters, Expressive.Context context);

        /// <summary>
        /// Checks that exactly count parameters were passed and splits the first one's value on
        /// dots; example: "Orders.total" gives ["Orders", "total"], while "Orders" or "a.b.c"
        /// throws.
        /// </summary>
        protected string[] GetControlNameParts(IExpression[] parameters, int count)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            if (parameters.Length != count)
            {
                throw new ArgumentException(string.Format(AppResources.ErrorMessages.ControlValueFunctionNeedsParameters, Name, count), nameof(parameters));
            }

            // The first parameter must evaluate to a string, otherwise the cast throws.
            string[] nameParts = ((string) parameters[0].Evaluate(Variables)).Split('.');
            if (nameParts.Length != 2)
            {
                throw new ArgumentException("controlName argument needs to be in 'FormName.controlName' format.");
            }

            return nameParts;
        }
    }
}
