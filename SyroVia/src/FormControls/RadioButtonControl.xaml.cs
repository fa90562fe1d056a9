/*
 * Wraps a radio button as a form control that reports check changes to a value callback and to a
 * group controller. Setting ControlState registers the control with that group controller.
 * SetState changes the check while optionally muting the value callback, through a flag the change
 * handler reads. The group controller is still told of every change the handler sees. SetValue
 * uses the muted path for bool input.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using SyroVia.FormControls.Controllers;
using SyroVia.Common;

namespace SyroVia.FormControls
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class RadioButtonControl : Frame, IValueProvider, IFormControl, IGroupMember, IEditable, ITranslatable
	{
		ControlState controlState;
		readonly IGroupMemberController groupMemberController;
		readonly Action<IValueProvider, ControlState, object> onValueChanged;
		/// <summary>
		/// Set only for the length of a SetState call that asked to mute; while it is true, the
		/// change handler skips onValueChanged.
		/// </summary>
		bool suppressUpdates;



		public RadioButtonControl(IGroupMemberController groupMemberController, string groupName, Action<IValueProvider, ControlState, object> onValueChanged)
		{
			InitializeComponent();
			radioButton.IsCheckedChanged	+=	RadioButton_IsCheckedChanged;
			this.groupMemberController		=	groupMemberController;
			this.GroupName					=	groupName;
			this.onValueChanged				=	onValueChanged;
		}



		#region IFormControl Definition
		public ControlState ControlState
		{
			get { return controlState; }
			// Registration runs on every assignment, so assigning twice registers twice. ValuePath
			// and PropertyMappings dereference this state, so it must be set before they are read.
			set { controlState = value; groupMemberController.RegisterMember(this); }
		}
		public bool IsReadOnly { get { return !IsEnabled; } set { IsEnabled = !value; } }
		public ThemeController ThemeController { get; set; }
		public int? ZIndex { get; set; }
		public int? CornerRadius
		{
			get
			{
				return (int)base.CornerRadius;
			}

			set
			{
				base.CornerRadius = value.GetValueOrDefault();
				OnPropertyChanged(nameof(CornerRadius));
			}
		}
		#endregion



		#region IValueProvider
		public object SetValue(object value)
		{
			// A bool is applied silently and the resulting check state is returned; any other
			// input, null included, leaves the button as it is and returns its current state.
			return value is bool ? SetState((bool)value, true) : radioButton.IsChecked;
		}
		public IDictionary<string, Func<object, object>> PropertyMappings
		{
			get
			{
				Dictionary<string, Func<object, object>> propertyMappings	=	new Dictionary<string, Func<object, object>>();
				// The mapping casts its input to bool, so true becomes the text "True"; non-bool
				// input throws on the cast.
				propertyMappings[ControlState.ControlName]					=	(value) => ((bool)value).ToString();
				return propertyMappings;
			}
		}
		public string ValuePath
		{ get { return ControlState.ControlName; } }
		#endregion



		#region ITextBoundFormControl Definition
		public Xamarin.Forms.FontAttributes FontAttributes
		{
			get { return radioButton.FontAttributes; }
			set { radioButton.FontAttributes = value; }
		}
		public string FontFamily
		{
			get { return radioButton.FontFamily; }
			set { radioButton.FontFamily = value; }
		}
		public double FontSize
		{
			get { return radioButton.FontSize; }
			set { radioButton.FontSize = value; }
		}
		public Xamarin.Forms.Color TextColor
		{
			get { return radioButton.TextColor; }
			set { radioButton.TextColor = value; }
		}
		#endregion



		#region IGroupMember Definition
		public string GroupName { get; }
		public bool SetState(bool isChecked, bool suppressUpdates)
		{
			this.suppressUpdates	=	suppressUpdates;
			radioButton.IsChecked	=	isChecked;
			// Clearing right after the assignment relies on the IsCheckedChanged handler running
			// synchronously inside it.
			this.suppressUpdates	=	false;
			return radioButton.IsChecked;
		}
		#endregion

		#region ITranslatable Members

		public void SetTranslation(string translatableText, string translation)
		{
			// The shown text is replaced outright by the translation; translatableText is not
			// used.
			radioButton.Text	=	translation;
		}

		#endregion

		void RadioButton_IsCheckedChanged(object sender, EventArgs<bool> e)
		{
			if (!suppressUpdates)
			{ onValueChanged(this, ControlState, e.Value); }

			// This call sits outside the suppression check, so the group controller hears of
			// programmatic changes too.
			groupMemberController.OnMemberStateChange(this, e.Value);
		}
	}
}
