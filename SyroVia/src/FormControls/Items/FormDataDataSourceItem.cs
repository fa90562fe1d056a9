using System;
using System.Collections.Generic;
using System.Linq;
using SyroVia.Common;

namespace SyroVia.FormControls.Items
{
    public class FormDataDataSourceItem : DataSourceItem
    {
        readonly IDictionary<string, object> _properties;

        public FormDataDataSourceItem(Data.Models.FormData formData, Data.Models.FormVersion formVersion) : base(formData.FormDataId)
        {
            var controlData = formData.DataProto.Controls;
            var controlDesign = formVersion.DesignProto.Views[0].Controls;

            // Data controls are paired with design controls of the first view by control id; data
            // without a matching design control is dropped. Names are keys ignoring case, so two
            // design names differing only in case make ToDictionary throw.
            _properties = controlData.Join(controlDesign, cd => cd.ControlID, cds => cds.ControlID.ToIntInvariant(), (cd, cds) => (cds.Name, cd.Value))
                .ToDictionary(cdatup => cdatup.Name, cdatup => (object)cdatup.Value, StringComparer.OrdinalIgnoreCase);
        }

        public override IDictionary<string, object> Properties
        {
            get
            {
                return _properties;
            }
        }
    }
}
