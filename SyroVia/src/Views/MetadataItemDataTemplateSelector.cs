using System;
using System.Collections.Generic;
using Dalrinor.Protobuf;
using Xamarin.Forms;
using SyroVia.FormControls.Media;

namespace SyroVia.Views
{
    /// <summary>
    /// Chooses a row layout for each metadata entry by its data type; the templates are assigned by
    /// whoever creates the selector and may be left null.
    /// </summary>
    public class MetadataItemDataTemplateSelector : DataTemplateSelector
	{
        DataTemplate booleanTemplate;
        public DataTemplate BooleanTemplate
        {
            set { booleanTemplate = value; }
            get { return booleanTemplate; }
        }

        DataTemplate dateTimeTemplate;
        public DataTemplate DateTimeTemplate
        {
            set { dateTimeTemplate = value; }
            get { return dateTimeTemplate; }
        }

        DataTemplate integerTemplate;
        public DataTemplate IntegerTemplate
        {
            set { integerTemplate = value; }
            get { return integerTemplate; }
        }

        DataTemplate selectionTemplate;
        public DataTemplate SelectionTemplate
        {
            set { selectionTemplate = value; }
            get { return selectionTemplate; }
        }

        DataTemplate stringTemplate;
        public DataTemplate StringTemplate
        {
            set { stringTemplate = value; }
            get { return stringTemplate; }
        }

        public MetadataItemDataTemplateSelector()
        {
            
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items that are not a MetadataItem give null here and never get a kind-based
            // template.
            var itemVal = item as MetadataItem;

            DataTemplate permittedTemplate = null;

            if (itemVal != null)
            {
                // Each kind takes its own template; a kind with no template, or whose template was
                // left unset, leaves the result null and falls through to the empty layout.
                switch (itemVal.DataType)
                {
                    case XMetaSchemaItemDataType.MsString:
                        permittedTemplate = StringTemplate;
                        break;
                    case XMetaSchemaItemDataType.MsInteger:
                        permittedTemplate = IntegerTemplate;
                        break;
                    case XMetaSchemaItemDataType.MsDateTime:
                        permittedTemplate = DateTimeTemplate;
                        break;
                    case XMetaSchemaItemDataType.MsSelection:
                        permittedTemplate = SelectionTemplate;
                        break;
                    case XMetaSchemaItemDataType.MsBoolean:
                        permittedTemplate = BooleanTemplate;
                        break;
                }
            }
            else
            {
                itemVal = new MetadataItem(string.Empty, item.ToString(), XMetaSchemaItemDataType.MsString, new List<MetadataItemOption>(), false, null);
            }

            // When no template matched, a template whose content is an empty view is returned
            // instead of null, so the list always gets a template and the row renders empty.
            return permittedTemplate ?? new DataTemplate(() => new ContentView());
        }
    }
}
