/*
 * Holds what a rendered view needs: its fixed size, background, horizontal alignment, a details
 * string, panels, and controls indexed two ways. AddControl keeps the two control maps in step,
 * recording each control by id and its parent by control name.
 */
namespace SyroVia.FormControls {
    using System.Collections.Generic;
    using Xamarin.Forms;

    internal class ViewState {
        readonly Size viewSize;
        Xamarin.Forms.Color backgroundColor = Xamarin.Forms.Color.White;
        LayoutAlignment alignment = LayoutAlignment.Center;
        string viewDetails;
        readonly IList<PanelControl> panels = new List<PanelControl>();
        /// <summary>
        /// Keyed by ControlState.ControlId.
        /// </summary>
        readonly IDictionary<int, IFormControl> controls = new Dictionary<int, IFormControl>();
        /// <summary>
        /// Maps a control name to the name of its parent.
        /// </summary>
        readonly IDictionary<string, string> controlLookup = new Dictionary<string, string>();

        public ViewState(Size size) => this.viewSize = size;

        /// <summary>
        /// Returns a new zero-sized instance on every read, so changes to one Empty value do not
        /// carry over to the next.
        /// </summary>
        public static ViewState Empty => new ViewState(Size.Zero) {
            ViewDetails = "meta has not been sent to the server"
        };

        public Size ViewSize => this.viewSize; 

        public Xamarin.Forms.Color BackgroundColor { 
            get => this.backgroundColor; 
            set => this.backgroundColor = value; 
        }

        public LayoutAlignment HorizontalAlignment {
            get => this.alignment;
            set => this.alignment = value;
        }

        public IList<PanelControl> Panels => this.panels; 

        public IDictionary<int, IFormControl> Controls => this.controls; 

        public IDictionary<string, string> ControlParents => this.controlLookup;

        public string ViewDetails { 
            get => this.viewDetails;
            set => this.viewDetails = value;
        }

        /// <summary>
        /// The name check runs before either Add, so a control whose name is already recorded
        /// leaves both maps untouched and the first registration wins.
        /// </summary>
        internal void AddControl(string parent, IFormControl control) {
            if(this.ControlParents.ContainsKey(control.ControlState.ControlName))
                return;

            this.ControlParents.Add(control.ControlState.ControlName, parent);
            this.Controls.Add(control.ControlState.ControlId, control);
        }
    }
}
