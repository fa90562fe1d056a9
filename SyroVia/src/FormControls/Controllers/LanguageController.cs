/*
 * Translates texts that contain a "$Resources_<key>$" marker using per-language resource
 * dictionaries. InitialiseAsync maps each language suffix to its key/translation pairs, reads the
 * configured language form and control ids, and takes the saved language from the latest record.
 * RaiseTranslationsChanged then selects the active dictionary and pushes every entry to the
 * expression manager as "Resources_<key>". Register applies a translation straight away. On the
 * language form it also keeps the registration, so that ControlValueChanged can re-translate it
 * when the language control changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls.Expressions;
using SyroVia.FormControls.Items;

namespace SyroVia.FormControls.Controllers
{
    public class LanguageController : ILanguageController
    {
        private string _languageSuffix = "_en";
        private Guid _activeFormId;
        private System.Collections.Generic.Dictionary<string, string> _activeTranslations;
        private readonly IConfigurationRepository _configurationRepository;
        private readonly IFormDataRepository _formDataRepository;
        private readonly IExpressionManager _expressionManager;
        private Guid _configuredLanguageFormId;
        /// <summary>
        /// A value of -1 means the ids have not been read yet, or are not configured.
        /// </summary>
        private int _languageControlId = -1;
        private IDictionary<string, System.Collections.Generic.Dictionary<string, string>> _translationsByLanguage;
        private readonly IList<(ITranslatable, string, string)> _deferredRegistrations = new List<(ITranslatable, string, string)>();

        internal LanguageController(IConfigurationRepository configurationRepository, IFormDataRepository formDataRepository, IExpressionManager expressionManager)
        {
            _configurationRepository = configurationRepository;
            _formDataRepository = formDataRepository;
            _expressionManager = expressionManager;
        }

        private bool IsLanguageForm => _activeFormId != Guid.Empty && _activeFormId == _configuredLanguageFormId;

        public void ControlValueChanged(int controlId, object value)
        {
            if (!IsLanguageForm || controlId != _languageControlId)
                return;

            // The value must be an Item, and a null Value falls back to "_en".
            _languageSuffix = ((Item)value).Value ?? "_en";

            // An unknown suffix sets _activeTranslations to null, so the deferred texts below
            // revert to their untranslated text.
            _translationsByLanguage.TryGetValue(_languageSuffix, out _activeTranslations);

            foreach (var (translatable, translatableText, originalTranslatableText) in _deferredRegistrations)
            {
                translatable.SetTranslation(translatableText,
                    GetTranslatableText(originalTranslatableText, translatableText, _activeTranslations));
            }

            RaiseTranslationsChanged();
        }

        public async Task InitialiseAsync(Guid formId, int? recordIndexId,
            Google.Protobuf.Collections.RepeatedField<Dalrinor.Protobuf.XResources> resources)
        {
            _activeFormId = formId;

            // With no resources, the method returns before building the map, reading configuration
            // or raising changes.
            if (!resources.Any())
                return;

            // Keys come from GetLanguageSuffix, so each resource name needs a distinct marker.
            // ToDictionary throws on a duplicate or null key.
            _translationsByLanguage =
                resources.ToDictionary(c => GetLanguageSuffix(c.Name),
                    c => c.ResourceValues.ToDictionary(v => v.Key, v => v.Value,
                        StringComparer.OrdinalIgnoreCase), StringComparer.OrdinalIgnoreCase);

            // The configuration is read only while the control id is still -1. A configured value
            // of -1 therefore causes it to be read again on every call.
            if (_languageControlId == -1)
            {
                _configuredLanguageFormId = await _configurationRepository.GetGuidAsync(ConfigurationKey.LanguageFormId, Guid.Empty);
                _languageControlId = await _configurationRepository.GetIntAsync(ConfigurationKey.LanguageControlId, -1);
            }

            // The language comes from the latest saved record of the language form, looked up by
            // the given record index.
            if (_languageControlId != -1 && recordIndexId.HasValue)
            {
                var formData = await _formDataRepository.LoadLatestAsync(_configuredLanguageFormId, recordIndexId.Value);
                var languageControl = formData?.DataProto.Controls.FirstOrDefault(IsLanguageControl);

                if (languageControl != null)
                    _languageSuffix = languageControl.Value ?? "_en";
            }

            RaiseTranslationsChanged();
        }

        public void Register(ITranslatable translatable, string translatableText)
        {
            var originalTranslatableText = GetLanguageSuffix(translatableText);

            // Text without a marker is set as its own translation and is never deferred.
            if (originalTranslatableText == null)
            {
                translatable.SetTranslation(translatableText, translatableText);
                return;
            }

            translatable.SetTranslation(translatableText,
                GetTranslatableText(originalTranslatableText, translatableText, _activeTranslations));

            // Only registrations on the language form are kept, because only there can the
            // language change after load.
            if (IsLanguageForm)
                _deferredRegistrations.Add((translatable, translatableText, originalTranslatableText));
        }

        private static string GetLanguageSuffix(string text)
        {
            if (text == null)
                return null;

            // Adding 10 lands on the underscore: "$Resources_en$" gives start 10, the closing "$"
            // is at 13, and the result is "_en", underscore included. When IndexOf returns -1 the
            // sum is 9, which the next check rejects.
            var suffixIndex = text.IndexOf("$Resources_", StringComparison.OrdinalIgnoreCase) + 10;

            if (suffixIndex < 10)
                return null;

            var lengthIndex = text.IndexOf("$", suffixIndex, StringComparison.OrdinalIgnoreCase);

            return lengthIndex < 0 ? null : text.Substring(suffixIndex, lengthIndex - suffixIndex);
        }

        private static string GetTranslatableText(string originalText, string defaultText,
            IDictionary<string, string> translationsByConstant)
        {
            if (translationsByConstant == null)
                return defaultText;

            // A missing key or an absent dictionary returns the default, which is the full marker
            // text.
            return !translationsByConstant.TryGetValue(originalText, out var translation) ? defaultText : translation;
        }

        private void RaiseTranslationsChanged()
        {
            _translationsByLanguage.TryGetValue(_languageSuffix, out _activeTranslations);

            // When the current suffix has no dictionary, nothing is pushed and OnLoaded is not
            // called.
            if (_activeTranslations != null)
            {
                foreach (var pair in _activeTranslations)
                    _expressionManager.SetExternalValue("Resources_" + pair.Key, pair.Value);

                _expressionManager.OnLoaded();
            }
        }

        private bool IsLanguageControl(Dalrinor.Protobuf.XControlData control) =>
            control.ControlID == _languageControlId;
    }
}
