/*
 * Implements the expression function "data": it evaluates the first argument to a name, reads the
 * matching dictionary entry through the repository, and converts the stored protobuf value by an
 * optional letter code or by the entry's own data type. ReadDictionaryAsync picks the store and
 * ConvertToType turns the entry into a value, both called in order from Evaluate. The Variables
 * dictionary, assigned from outside, is passed to every argument evaluation.
 */
using Expressive.Expressions;
using System;
using System.Threading.Tasks;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.ViewModels;

namespace SyroVia.FormControls.Expressions.Functions
{
    /// <summary>
    /// Implements data(name[, type]), reading a named dictionary value; any failure is logged and
    /// gives null.
    /// </summary>
    internal class DictionaryFunction : Expressive.Functions.IFunction
    {
        /// <summary>
        /// The name prefix selects the store: "global." and "user." are matched case-insensitively,
        /// and any other name is read from the current record.
        /// </summary>
        private const string GlobalDictionaryPrefix = "global.";
        private const string UserDictionaryPrefix = "user.";

        private readonly IFormControlValueConverter _formControlValueConverter;
        private readonly IDictionaryRepository _dictionaryRepository;
        private readonly IRecordIndexIdProvider _recordIndexIdProvider;
        /// <summary>
        /// Passed only with "user." names, to pick that user store's entry.
        /// </summary>
        private readonly Guid _masterDataId;
        private System.Collections.Generic.IDictionary<string, object> _variables;

        public DictionaryFunction(IDictionaryRepository dictionaryRepository, IFormControlValueConverter formControlValueConverter, IRecordIndexIdProvider recordIndexIdProvider, Guid masterDataId)
        {
            _dictionaryRepository = dictionaryRepository;
            _recordIndexIdProvider = recordIndexIdProvider;
            _masterDataId = masterDataId;
            _formControlValueConverter = formControlValueConverter;
        }

        public System.Collections.Generic.IDictionary<string, object> Variables
        {
            get => _variables;
            set => _variables = value;
        }

        public string Name => "data";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            // Evaluated before the try, so a failure here, such as a null name, reaches the caller
            // instead of being logged and turned into null.
            string dictionaryName = parameters[0].Evaluate(Variables).ToString();

            try
            {
                // Blocks on the async read because Evaluate is synchronous; ConfigureAwait(false)
                // keeps the continuation off the caller's context.
                Data.Models.Dictionary dictionary = Task.Run(async () => await ReadDictionaryAsync(dictionaryName).ConfigureAwait(false)).GetAwaiter().GetResult();

                string type = string.Empty;

                // Without a type argument the type is empty and the stored data type is used.
                if (parameters.Length > 1)
                {
                    // The code is uppercased in ConvertToType, so "f" and "F" give the same
                    // result.
                    type = parameters[1].Evaluate(Variables).ToString();
                }

                return ConvertToType(dictionary, type);
            }
            catch (Exception exc)
            {
                // The message is the resource text with the dictionary name appended directly
                // after it.
                LogService.Error(AppResources.ErrorMessages.ReadDictionaryFailed + dictionaryName, exc);
                return null;
            }
        }

        private Task<Data.Models.Dictionary> ReadDictionaryAsync(string dictionaryName)
        {
            if (dictionaryName.StartsWith(GlobalDictionaryPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // The full name, prefix included, is handed to the repository, e.g. "global.rate"
                // rather than "rate".
                return _dictionaryRepository.ReadGlobalAsync(dictionaryName);
            }

            if (dictionaryName.StartsWith(UserDictionaryPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return _dictionaryRepository.ReadUserAsync(_masterDataId, dictionaryName);
            }

            int? recordIndexId = _recordIndexIdProvider.GetRecordIndexId();
            if (!recordIndexId.HasValue)
            {
                // With no current record a non-prefixed name yields no dictionary, and Evaluate
                // returns null.
                return Task.FromResult<Data.Models.Dictionary>(null);
            }

            // Reads from the record selected at this moment, since the provider is asked on each
            // call.
            return _dictionaryRepository.ReadRecordAsync(recordIndexId.Value, dictionaryName);
        }

        private object ConvertToType(Data.Models.Dictionary dictionary, string type)
        {
            if (dictionary == null)
            {
                // A missing entry gives null without calling the converter.
                return null;
            }
            // D and F both read as Float and L as DateOnly; e.g. data("user.count", "i")
            // uppercases to "I" and converts as Integer, while an empty or unknown code falls to
            // the default.
            switch (type.ToUpperInvariant())
            {
                case "D":
                    return _formControlValueConverter.ConvertFromProtobufValue(Dalrinor.Protobuf.XDataType.Float, dictionary.Value);
                case "F":
                    return _formControlValueConverter.ConvertFromProtobufValue(Dalrinor.Protobuf.XDataType.Float, dictionary.Value);
                case "I":
                    return _formControlValueConverter.ConvertFromProtobufValue(Dalrinor.Protobuf.XDataType.Integer, dictionary.Value);
                case "L":
                    return _formControlValueConverter.ConvertFromProtobufValue(Dalrinor.Protobuf.XDataType.DateOnly, dictionary.Value);
                case "S":
                    return _formControlValueConverter.ConvertFromProtobufValue(Dalrinor.Protobuf.XDataType.String, dictionary.Value);
                default:
                    // Uses the data type saved with the entry, so a value read without a type
                    // argument keeps the type it was stored with.
                    return _formControlValueConverter.ConvertFromProtobufValue(dictionary.DataType, dictionary.Value);
            }
        }
    }
}
