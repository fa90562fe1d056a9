using System;
using System.Collections.Generic;
using System.Linq;

namespace SyroVia.FormControls.Items
{
    public class FormDataDataSourceItem : DataSourceItem
    {
        readonly IDictionary<string, object> _properties;

        public FormDataDataSourceItem(Data.Models.FormData formData, Data.Models.FormVersion formVersion) : base(formData.FormDataId)
        {
            var controlData = formData.DataProto.Controls;
            var controlDesign = formVersion.DesignProto.Views[0].Controls;

            // Data controls are paired with design controls of the first view by Index; data
            // without a matching design index is dropped. Titles are keys ignoring case, so two
            // design titles differing only in case make ToDictionary throw.
            _properties = controlData.Join(controlDesign, cd => cd.Index, cds => cds.Index, (cd, cds) => (cds.Title, cd.Value))
                .ToDictionary(cdatup => cdatup.Title, cdatup => (object)cdatup.Value, StringComparer.OrdinalIgnoreCase);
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
