/*
 * Models one editable metadata field and its choices, keeping a string value and a selected option
 * in step. Setting Value looks up the matching option, and setting SelectedOption writes its value
 * back through Value, so either side can drive the other. The value given at construction is kept
 * as the baseline for IsDirty, and display names can be swapped for translations through
 * ITranslatable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Common;
using Dalrinor.Protobuf;

namespace SyroVia.FormControls.Media
{
    public class MetadataItem : NotifyObject, ITranslatable
    {
        private readonly string _originalValue;

        private MetadataItemOption _selectedOption;
        private string _value;

        private readonly XMetaSchemaItemDataType _dataType;
        private string _displayName;
        private readonly string _metaSchemaItemId;
        private readonly bool _required;
        private readonly IEnumerable<MetadataItemOption> _options;

        public MetadataItem(string metaSchemaItemId, string displayName, XMetaSchemaItemDataType dataType, IEnumerable<MetadataItemOption> options, bool required, string value)
        {
            _metaSchemaItemId = metaSchemaItemId;
            SetDisplayName(displayName);
            _dataType = dataType;
            _required = required;
            // Options must be assigned before Value below, since Value's setter searches them.
            _options = options;
            Value = value;
            // Captured after the initial assignment; IsDirty compares later values against it with
            // ordinal string equality, so two nulls count as unchanged.
            _originalValue = value;
        }

        public XMetaSchemaItemDataType DataType => _dataType;

        public string DisplayName => _displayName;

        private void SetDisplayName(string value)
        {
            _displayName = value;
        }

        public bool IsDirty => !string.Equals(_originalValue, _value);

        public string MetaSchemaItemId => _metaSchemaItemId;

        public bool IsRequired => _required;

        public IEnumerable<MetadataItemOption> Options => _options;

        public MetadataItemOption SelectedOption
        {
            get => _selectedOption;
            set
            {
                // A null selection is ignored, so the selection can only be cleared by setting a
                // Value that matches no option.
                if (value == null)
                    return;

                if (SetProperty(ref _selectedOption, value))
                {
                    // Written through the property so the change to Value is announced; the option
                    // lookup in Value's setter finds the option just chosen.
                    Value = value.Value;
                }
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    // The first option whose Value equals the new value wins; with options "1" and
                    // "0", setting "2" leaves no selection. The field is assigned directly rather
                    // than through SetProperty.
                    _selectedOption = Options.FirstOrDefault(t => t.Value == value);
                }
            }
        }

        public string ValueDisplay
        {
            get
            {
                // Selection fields show the matching option's display name, or empty when none
                // matches; other types show the raw value, with null shown as empty.
                if (DataType == XMetaSchemaItemDataType.MsSelection)
                    return Options.FirstOrDefault(t => t.Value == Value)?.DisplayName ?? string.Empty;

                return Value ?? string.Empty;
            }
        }

        public void SetTranslation(string translatableText, string translation)
        {
            // The source text is not checked; any translation replaces the display name.
            SetDisplayName(translation);
        }
    }

    public class MetadataItemOption : NotifyObject, ITranslatable
    {
        private string _displayName;
        private readonly string _value;

        public MetadataItemOption(string displayName, string value)
        {
            SetDisplayName(displayName);
            _value = value;
        }

        public string DisplayName => _displayName;

        private void SetDisplayName(string value)
        {
            _displayName = value;
        }

        public string Value => _value;

        public void SetTranslation(string translatableText, string translation)
        {
            SetDisplayName(translation);
        }
    }
}
