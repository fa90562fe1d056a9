/*
 * Implements the save formula function, which writes one named value into the dictionary
 * repository under the current record index, for a master data id and permission fixed at
 * construction. The parameters are a condition, a name, a value and an optional type code. The
 * repository call runs on a worker task that is blocked on. The function returns the value on
 * success, and null when the condition is false or the save fails.
 */
using Expressive.Expressions;
using System;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Data.Repositories;
using SyroVia.ViewModels;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class DictionaryUpdateFunction : Expressive.Functions.IFunction
    {
        private readonly IDictionaryRepository _dictionaryRepository;
        private readonly IRecordIndexIdProvider _recordIndexIdProvider;
        private readonly Guid _masterDataId;
        private readonly string _permission;
        private System.Collections.Generic.IDictionary<string, object> _variables;

        public DictionaryUpdateFunction(IDictionaryRepository dictionaryRepository, IRecordIndexIdProvider recordIndexIdProvider, Guid masterDataId, string permission)
        {
            _dictionaryRepository = dictionaryRepository;
            _recordIndexIdProvider = recordIndexIdProvider;
            _masterDataId = masterDataId;
            _permission = permission;
        }

        public System.Collections.Generic.IDictionary<string, object> Variables
        {
            get => _variables;
            set => _variables = value;
        }

        public string Name => "save";

        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            object sourceParam = parameters[0].Evaluate(Variables);
            bool source;
            if(sourceParam is bool sourceValue)
            {
                source = sourceValue;
            } else
            {
                // Non-bool conditions go through Convert.ToBoolean: null gives false, "true" gives
                // true, and text such as "yes" throws.
                source = Convert.ToBoolean(sourceParam);
            }

            if (!source)
            {
                return null;
            }

            object name = parameters[1].Evaluate(Variables);
            object valueParameter = parameters[2].Evaluate(Variables);

            string saveType = AppResources.SaveType.String;
            if (parameters.Length > 3)
            {
                saveType = parameters[3].Evaluate(Variables).ToString();
            }

            XDataType dataType = GetDataType(saveType);

            bool success = Task.Run(async () => 
            {
                // With no current record index, GetValueOrDefault passes 0. The value is converted
                // to the protobuf form of the chosen data type before saving.
                return await _dictionaryRepository.SaveAsync(_recordIndexIdProvider.GetRecordIndexId().GetValueOrDefault(), _masterDataId, name.ToString(), FormControlValueConverter.ConvertToProtobufValue(valueParameter, dataType), dataType, _permission).ConfigureAwait(false);
            }).GetAwaiter().GetResult();

            if (!success)
            {
                return null;
            }

            return valueParameter;
        }

        /// <summary>
        /// Maps a one-letter code, in any case, to a data type: D and F both give Float, L gives
        /// DateOnly, and an unknown code falls back to String.
        /// </summary>
        private static XDataType GetDataType(string saveType)
        {
            switch (saveType.ToUpperInvariant())
            {
                case "D":
                    return XDataType.Float;
                case "F":
                    return XDataType.Float;
                case "I":
                    return XDataType.Integer;
                case "L":
                    return XDataType.DateOnly;
                case "S":
                    return XDataType.String;
                case "T":
                    return XDataType.DateTime;
                default:
                    return XDataType.String;
            }
        }
    }
}
