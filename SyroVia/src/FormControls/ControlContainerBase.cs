/*
 * Base for controls that wrap another IFormControl in a Grid and present it as a single form
 * control. Appearance, state and value members forward straight to the wrapped control, while
 * ZIndex and CornerRadius are kept on the container itself. The value-provider members forward to
 * the wrapped control only when it also implements IValueProvider.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.FormControls.Events;

namespace SyroVia.FormControls
{
    public abstract class ControlContainerBase : Grid, IFormControl, IValueProvider
    {
        protected readonly IFormControl contentControl;
        /// <summary>
        /// Null when the wrapped control is not an IValueProvider; the base PropertyMappings and
        /// ValuePath read it without a check and would throw NullReferenceException unless
        /// overridden.
        /// </summary>
        private readonly IValueProvider maybeValueProvider;

        public ControlContainerBase(IFormControl contentControl)
        {
            // A null control is rejected here, so every forwarding member can dereference
            // contentControl without checks.
            this.contentControl = contentControl ?? throw new ArgumentNullException("contentControl");
            this.maybeValueProvider = contentControl as IValueProvider;
        }

        public Color BorderColor
        {
            get => contentControl.BorderColor;
            set => contentControl.BorderColor = value;
        }

        public ControlState ControlState
        {
            get => contentControl.ControlState;
            set => contentControl.ControlState = value;
        }

        public FontAttributes FontAttributes
        {
            get => contentControl.FontAttributes;
            set => contentControl.FontAttributes = value;
        }
        public string FontFamily
        {
            get => contentControl.FontFamily;
            set => contentControl.FontFamily = value;
        }
        public double FontSize
        {
            get => contentControl.FontSize;
            set => contentControl.FontSize = value;
        }

        public bool IsReadOnly
        {
            get => contentControl.IsReadOnly;
            set => contentControl.IsReadOnly = value;
        }

        public Color TextColor
        {
            get => contentControl.TextColor;
            set => contentControl.TextColor = value;
        }

        public ThemeController ThemeController
        {
            get => contentControl.ThemeController;
            set => contentControl.ThemeController = value;
        }

        /// <summary>
        /// Stored on the container only and not passed on to contentControl.
        /// </summary>
        public int? ZIndex { get; set; }

        public int? CornerRadius { get; set; }

        public object SetValue(object value)
        {
            return contentControl.SetValue(value);
        }

        public virtual IDictionary<string, Func<object, object>> PropertyMappings => maybeValueProvider.PropertyMappings;

        public virtual string ValuePath => maybeValueProvider.ValuePath;
    }
}
