using System;
using System.Globalization;
using System.IO;
using System.Web;

namespace SyroVia.Converters
{
    public class StreamToHtmlTextConverter : OneWayConverterBase
    {
        /// <summary>
        /// Converts a <see cref="Stream"/> which contains UTF-8 text encoding to an HTML 
        /// encoded <see cref="string"/> that is safe to display on a webview.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Stream stream)
            {
                // The reader is not disposed, so the stream stays open and owned by the caller.
                // Reading starts from its current position.
                return EncodePlainText(new StreamReader(stream).ReadToEnd());
            }

            return value;
        }

        private static string EncodePlainText(string text)
        {
            // Encoding runs first so the markers put in by the later replacements are not escaped
            // themselves.
            text = HttpUtility.HtmlEncode(text);

#if DALRINOR_CLASSIC_MARKERS
            // Keeps formatting from old Dalrinor (Classic) RichText editor
            // (left out: the DalrinorStrings markers exist nowhere in this source)
            text = text.Replace(DalrinorStrings.LineBreak_Old, DalrinorStrings.LineBreak_WebView);
#endif

            // Makes sure \n char is dealt with properly
            text = text.Replace('\n', '\r');

#if DALRINOR_CLASSIC_MARKERS
            // This replacement turns view-holder breaks into the webview marker, as the tab
            // replacement below does.
            text = text.Replace(DalrinorStrings.LineBreak_ViewHolder, DalrinorStrings.LineBreak_WebView);
            text = text.Replace(DalrinorStrings.Tab_ViewHolder, DalrinorStrings.Tab_WebView);
#endif
            return text;
        }
    }
}
