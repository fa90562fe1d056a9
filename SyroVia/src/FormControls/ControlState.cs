using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalrinor.Protobuf;
using SyroVia.Diagnostics;
using SyroVia.FormControls.Items;
using SyroVia.Media;
using SyroVia.ViewModels;

namespace SyroVia.FormControls
{
    public class ControlState
    {
        public AllowedFlashMode AllowedFlashMode { get; set; }
        public bool CanGetDirty { get; set; }
        public bool CanHoldData { get; set; }
        public int ControlId { get; set; }
        public string ControlName { get; set; }
        public ControlScope ControlScope { get; set; }
        public XDataType DataType { get; set; }
        public object DefaultValue { get; private set; }

        public bool DoesUpdateDisplayDate { get; set; }
        public bool DoesUpdateDisplayIcon { get; set; }
        public IDictionary<string, Func<dynamic, dynamic>> PropertyMappings { get; set; }
        /// <summary>
        /// Without property mappings the control exposes one variable named after the control. With
        /// mappings it exposes one variable per mapping, each computed from the current Value.
        /// </summary>
        public IDictionary<string, dynamic> ExpressionValues =>
            PropertyMappings?.ToDictionary(
                x => x.Key,
                x => x.Value(Value)) ??
            new Dictionary<string, dynamic>
            {
                [ControlName] = Value
            };

        public bool HasGroupItems { get; set; }
        public bool HasMedia => MediaItems.Any();
        public bool HasMultiItems { get; set; }
        public bool HasValidation { get; set; }
        /// <summary>
        /// A selected default item never counts as a value. Otherwise the field has a value when it
        /// differs from the default or when media is attached, even if the value itself equals the
        /// default.
        /// </summary>
        public bool HasValue => !(Value is Item { IsDefault: true }) &&
                                (!AreEqual(Value, DefaultValue) || MediaItems.Any());
        public bool IsDirty
        {
            get
            {
                // Only fields that can hold data, can get dirty and are enabled are ever reported
                // dirty; a disabled field is always clean.
                if (CanHoldData && CanGetDirty && IsEnabled)
                {
                    if (!AreEqual(Value, OriginalValue))
                    {
                        // A changed value counts as dirty unless there was no original and the
                        // value is only the default item, so picking the default in a field that
                        // started empty is not reported as a change.
                        return OriginalValue != null || !(Value is Item { IsDefault: true });
                    }

                    if (MediaItems.Any(x => x.IsDirty))
                    {
                        return true;
                    }

                    // Comparing counts alone catches added or removed media but not one item
                    // replaced by another; the per-item IsDirty check above covers edits to
                    // existing items.
                    if (OriginalMediaItems.Count != MediaItems.Count)
                    {
                        return true;
                    }

                    // Group selections are compared by position, so both lists must keep the same
                    // item order. AllItems is the same list that SetOriginalItems received, while
                    // OriginalAllItems holds clones, so selection changes show up here.
                    if (HasGroupItems && AllItems != null && OriginalAllItems != null)
                    {
                        if (!AllItems.Select(x => x.IsSelected)
                            .SequenceEqual(OriginalAllItems.Select(x => x.IsSelected)))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        public bool IsEnabled { get; set; }
        public bool IsReplicated { get; set; }
        public bool IsDictionary { get; set; }
        public bool IsValid { get; set; } = true;
        public bool IsValidationForced { get; set; }
        public bool IsVisible { get; set; } = true;
        public List<Item> Items { get; set; }
        public List<Item> AllItems { get; set; } = new List<Item>();
        public List<Item> OriginalAllItems { get; private set; }
        internal IList<MediaItem> MediaItems { get; private set; } = new List<MediaItem>();
        internal ControlStateMediaLocation MediaLocation { get; set; }
        internal IList<MediaItem> OriginalMediaItems { get; set; } = new List<MediaItem>();
        public object OriginalValue { get; private set; }
        public virtual object Value { get; set; }
        public int Selector { get; set; }
        public string ValuePath { get; set; }

        public virtual string ValueString
        {
            get
            {
                var val = Value;
                if (PropertyMappings is not null)
                {
                    // When mappings are present, ValuePath must name one of them. A null ValuePath
                    // makes ContainsKey throw.
                    if (!PropertyMappings.ContainsKey(ValuePath))
                    {
                        throw new ArgumentException("The value path '" +
                                                    ValuePath +
                                                    "' is unknown.");
                    }

                    val = PropertyMappings[ValuePath].Invoke(Value);
                }

                return FormControlValueConverter.ConvertToProtobufValue(val, DataType);
            }
        }
        internal ActionType ActionType { get; set; }
        internal string ActionContext { get; set; }
        internal XSaveMode SaveMode { get; set; }

        public int ImageSizeLimit { get; set; }

        public bool ServerOnly { get; set; }

        /// <summary>
        /// Uses variables.Add, so a key already present in the dictionary throws; each control's
        /// names must be unique across the set.
        /// </summary>
        public virtual void SetExpressionVariables(IDictionary<string, dynamic> variables,
            ControlScope requestingControlScope)
        {
            foreach (var expressionVariable in ExpressionValues)
            {
                // Media held outside the media library is exposed as the first file's id rather
                // than as the mapped value, whatever the data type. HasMedia already ensures Count
                // > 0, so the null branch is not reached.
                if (HasMedia && MediaLocation != ControlStateMediaLocation.MediaLibrary)
                {
                    variables.Add(expressionVariable.Key,
                        MediaItems.Count > 0
                            ? MediaItems[0].FileId
                            : null);
                    continue;
                }

                if (expressionVariable.Value is null)
                {
                    variables.Add(expressionVariable.Key,
                        expressionVariable.Value);
                    continue;
                }

                if (DataType == XDataType.Boolean)
                {
                    if (expressionVariable.Value is bool)
                    {
                        variables.Add(expressionVariable.Key,
                            expressionVariable.Value);
                    }
                    else
                    {
                        // An empty string counts as false; any other text must parse as "true" or
                        // "false" or bool.Parse throws.
                        variables.Add(expressionVariable.Key,
                            expressionVariable.Value.ToString() != string.Empty &&
                            bool.Parse(expressionVariable.Value.ToString()));
                    }

                    continue;
                }

                if (DataType == XDataType.Integer)
                {
                    variables.Add(expressionVariable.Key,
                        expressionVariable.Value is int
                            ? expressionVariable.Value
                            : int.Parse(expressionVariable.Value.ToString(),
                                CultureInfo.InvariantCulture));
                    continue;
                }

                if (DataType == XDataType.Float)
                {
                    // Float, double and decimal keep their own type. Anything else is parsed as a
                    // float using the invariant culture, so "1.5" works on every device locale.
                    if (expressionVariable.Value.GetType() == typeof(float))
                    {
                        variables.Add(expressionVariable.Key,
                            (float)expressionVariable.Value);
                    }
                    else if (expressionVariable.Value.GetType() ==
                             typeof(double))
                    {
                        variables.Add(expressionVariable.Key,
                            (double)expressionVariable.Value);
                    }
                    else if (expressionVariable.Value.GetType() ==
                             typeof(decimal))
                    {
                        variables.Add(expressionVariable.Key,
                            (decimal)expressionVariable.Value);
                    }
                    else
                    {
                        variables.Add(expressionVariable.Key,
                            float.Parse(
                                expressionVariable.Value.ToString(),
                                CultureInfo.InvariantCulture));
                    }

                    continue;
                }

                // Boolean, integer and number types always continue above, so they never reach
                // this point; other data types pass their value through unchanged.
                dynamic val = expressionVariable.Value;
                if (DataType == XDataType.Boolean &&
                    !(expressionVariable.Value is bool))
                {
                    val = Convert.ToBoolean(expressionVariable.Value,
                        CultureInfo.InvariantCulture);
                }
                else if (DataType == XDataType.Integer &&
                         !(expressionVariable.Value is int))
                {
                    val = Convert.ToInt32(expressionVariable.Value,
                        CultureInfo.InvariantCulture);
                }
                else if (DataType == XDataType.Float &&
                         !(expressionVariable.Value is double))
                {
                    val = Convert.ToDouble(expressionVariable.Value,
                        CultureInfo.InvariantCulture);
                }

                variables.Add(expressionVariable.Key,
                    val);
            }
        }

        /// <summary>
        /// Replaces only the live list; OriginalMediaItems is kept, so the change can show up as
        /// dirty.
        /// </summary>
        public void SetMediaItems(IList<MediaItem> mediaItems)
        {
            MediaItems = mediaItems;
        }

        public void SetOriginalMediaItems(IList<MediaItem> mediaItems)
        {
            MediaItems = mediaItems;
            // The live list is the caller's list, while the original list is a copy; adding to or
            // removing from the live list therefore changes the count comparison in IsDirty.
            OriginalMediaItems = mediaItems.ToList();
        }

        /// <summary>
        /// Sets both the current and the original value, so the control starts out not dirty.
        /// </summary>
        public void SetOriginalValue(object value)
        {
            Value = value;
            OriginalValue = value;
        }

        public void SetOriginalItems(List<Item> items)
        {
            Items = items;
            AllItems = items;
            if (items is not null)
            {
                // Clones are kept so that later selection changes on the live items do not also
                // change the snapshot. ItemGroup is cleared on each clone so the snapshot holds no
                // reference back to the group.
                OriginalAllItems = items
                    .Select(x =>
                    {
                        var clone = x.Copy();
#if ITEM_GROUPS_OF_ANOTHER_APP_VERSION // items hold no group in this app
                        clone.ItemGroup = null;
#endif
                        return clone;
                    })
                    .ToList();
            }
        }

        public void SetDefaultValue(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// Compares loosely across types: if the types differ, b is converted to a's type, then a
        /// to b's type, then both are compared as strings, and the first comparison that runs
        /// decides. Two nulls are equal and a null against a non-null is not. Example: 5 and "5"
        /// are equal because "5" converts to int 5. If every conversion throws, the failures are
        /// logged and the method returns true.
        /// </summary>
        internal static bool AreEqual(object a,
            object b)
        {
            try
            {
                if (a is null || b is null)
                {
                    return a is null && b is null;
                }

                var aType = a.GetType();
                var bType = b.GetType();

                if (aType == bType)
                {
                    return Comparer<object>.Default.Compare(a, b) == 0;
                }

                try
                {
                    return Comparer<object>.Default.Compare(a,
                        Convert.ChangeType(b,
                            aType)) == 0;
                }
                catch (Exception ex)
                {
                    LogService.Error($"Failed to convert/compare a: {a} and b:{b} using a type: {aType}",
                        ex);
                }

                try
                {
                    return Comparer<object>.Default.Compare(
                        Convert.ChangeType(a,
                            bType),
                        b) == 0;
                }
                catch (Exception ex)
                {
                    LogService.Error($"Failed to convert/compare a: {a} and b:{b} using b type: {bType}",
                        ex);
                }

                try
                {
                    return Comparer<string>.Default.Compare(
                        (string)Convert.ChangeType(a,
                            typeof(string)),
                        (string)Convert.ChangeType(b,
                            typeof(string))) ==
                           0;
                }
                catch (Exception ex)
                {
                    LogService.Error($"Failed to convert/compare a: {a} and b:{b} as strings.",
                        ex);
                }
            }
            catch (Exception ex)
            {
                LogService.Error($"Failed to convert/compare a: {a} and b:{b}.",
                    ex);
            }
            return true;
        }
    }

    public class ControlTypeComparer : IComparer<XControl>
    {
        public ControlTypeComparer()
        {

        }

        /// <summary>
        /// Media controls get key 0 and all others key 1, so sorting puts media controls first. The
        /// comparer ranks all controls of one kind as equal, so their relative order is not
        /// guaranteed by a sort that is not stable.
        /// </summary>
        int GetKeyForControl(XControl x)
        {
            return
                IsMediaLibrary(x) ?
                0 :
                1;
        }

        bool IsMediaLibrary(XControl x)
        {
            return
                x.ControlType ==
                XControlType.MediaLibrary;
        }

        public int Compare(XControl x, XControl y)
        {
            return
                GetKeyForControl(x)
                .CompareTo(
                    GetKeyForControl(y));
        }
    }

    /// <summary>
    /// Carries one value update for a control, noting whether the user made it and whether the
    /// control's value should be written.
    /// </summary>
    class ControlValueChange
    {
        public ControlValueChange(int controlId, string controlName, ControlScope controlScope, dynamic value, bool isUserDriven, bool updateControlValue)
        {
            ControlId = controlId;
            ControlName = controlName;
            ControlScope = controlScope;
            Value = value;
            IsUserDriven = isUserDriven;
            UpdateControlValue = updateControlValue;
        }

        internal int ControlId { get; }
        internal string ControlName { get; }
        internal ControlScope ControlScope { get; }
        internal bool IsUserDriven { get; }
        internal bool UpdateControlValue { get; }
        internal dynamic Value { get; }
    }
}
