/*
 * Wraps one RecordIndex as a bindable list item. Getters read straight from the wrapped record,
 * and each setter writes through to it, raising change notifications only when the value differs,
 * including for dependent properties such as FullName, Initials and IsFetching. UpdateRecord swaps
 * in a new record and refreshes the bindings that read from it. Search highlighting works in two
 * steps: SetSearchText stores the text and clears the cached result, and the SearchMatch getter
 * builds and caches a FormattedString for the first field that contains the text. As an image
 * container, it takes its profile picture from the thumbnail loader passed to SetSource.
 */
using System;

using Xamarin.Forms;

using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Imaging;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    public class RecordIndexItem : NotifyObject, IImageContainer
    {
        private ImageSource _profileImageSource;
        /// <summary>
        /// Cached highlight from the last SearchMatch read; null means it must be rebuilt on the
        /// next read.
        /// </summary>
        private FormattedString _searchMatch;
        private string _searchText;
        private RecordIndex _recordIndex;
        /// <summary>
        /// Fixed at construction and only read back through IsDummyRecord.
        /// </summary>
        private readonly bool _isDummy;

        public RecordIndexItem(RecordIndex recordIndex, bool isDummy = false)
        {
            SetRecordIndex(recordIndex);
            _isDummy = isDummy;
        }

        internal RecordIndex RecordIndex => _recordIndex;

        private void SetRecordIndex(RecordIndex recordIndex)
        {
            _recordIndex = recordIndex;
        }

        public int RecordIndexId => RecordIndex.RecordIndexId;

        public int? ServerRecordIndexId => RecordIndex.ServerRecordIndexId;

        public string Surname
        {
            get => RecordIndex.Surname;
            set
            {
                // The comparison is ordinal, so a change in letter case alone still counts as a
                // change and is written through.
                if (!string.Equals(RecordIndex.Surname, value, StringComparison.Ordinal))
                {
                    RecordIndex.Surname = value;
                    // FullName and Initials are read from the same record, so their bindings are
                    // refreshed together with Surname.
                    OnPropertyChanged(nameof(Surname));
                    OnPropertyChanged(nameof(FullName));
                    OnPropertyChanged(nameof(Initials));
                }
            }
        }

        public string FirstNames
        {
            get => RecordIndex.FirstNames;
            set
            {
                if (!string.Equals(RecordIndex.FirstNames, value, StringComparison.Ordinal))
                {
                    RecordIndex.FirstNames = value;
                    OnPropertyChanged(nameof(FirstNames));
                    OnPropertyChanged(nameof(FullName));
                    OnPropertyChanged(nameof(Initials));
                }
            }
        }

        public DateTime? DateOfBirth
        {
            get => RecordIndex.DateOfBirth;
            set
            {
                // This is a nullable comparison, so assigning null to a date that is already null
                // raises nothing.
                if (RecordIndex.DateOfBirth != value)
                {
                    RecordIndex.DateOfBirth = value;
                    OnPropertyChanged(nameof(DateOfBirth));
                }
            }
        }

        public string IdNumber
        {
            get => RecordIndex.IdNumber;
            set
            {
                if (!string.Equals(RecordIndex.IdNumber, value, StringComparison.Ordinal))
                {
                    RecordIndex.IdNumber = value;
                    OnPropertyChanged(nameof(IdNumber));
                }
            }
        }

        public bool IsDummyRecord => _isDummy;

        /// <summary>
        /// The order sets priority, because SearchMatch stops at the first of name, ID number and
        /// date of birth that contains the search text. DateOfBirth?.ToString() uses the current
        /// culture's default format, so matching runs against that date-and-time text, and a
        /// missing date gives a null value.
        /// </summary>
        private Tuple<string, string>[] GetSearchFields()
        {
            return new[] {
                new Tuple<string, string>(FullName, AppResources.NameField),
                new Tuple<string, string>(IdNumber, AppSettings.IdNumberTitle),
                new Tuple<string, string>(DateOfBirth?.ToString(), AppResources.DateOfBirthField),
            };
        }

        public RecordLoadedState LoadedState
        {
            get => RecordIndex.LoadedState;
            set
            {
                if (RecordIndex.LoadedState != value)
                {
                    RecordIndex.LoadedState = value;
                    OnPropertyChanged(nameof(LoadedState));
                    // IsFetching is computed from LoadedState, so it is refreshed whenever the
                    // state changes.
                    OnPropertyChanged(nameof(IsFetching));
                }
            }
        }

        public DateTime? LastAccessDate
        {
            get => RecordIndex.LastAccessDate;
            set
            {
                if (RecordIndex.LastAccessDate != value)
                {
                    RecordIndex.LastAccessDate = value;
                    OnPropertyChanged(nameof(LastAccessDate));
                }
            }
        }

        public string ProfileImageId => RecordIndex.ProfileImageId;

        public ImageSource ProfileImageSource
        {
            get => _profileImageSource;
            set => SetProperty(ref _profileImageSource, value);
        }

        public string FullName => RecordIndex.FullName;

        public string Initials => RecordIndex.Initials;

        public bool IsFetching => LoadedState == RecordLoadedState.Fetching;

        public FormattedString SearchMatch
        {
            get
            {
                var searchMatch = _searchMatch;
                // A cached value is returned as is. When the search text is blank or whitespace,
                // nothing is built and the getter returns null, because SetSearchText cleared the
                // cache when that text was set.
                if (searchMatch is null && !string.IsNullOrWhiteSpace(_searchText))
                {
                    searchMatch = new FormattedString();
                    string fieldValue = null;
                    string fieldName = null;
                    int? matchIndex = null;
                    // IndexOf ignores case. The loop stops at the first field that contains the
                    // text, leaving fieldValue, fieldName and matchIndex pointing at that field.
                    foreach (var pair in GetSearchFields())
                    {
                        fieldValue = pair.Item1;
                        fieldName = pair.Item2;
                        matchIndex = fieldValue?.IndexOf(_searchText, 0, StringComparison.OrdinalIgnoreCase);
                        if (matchIndex != null && matchIndex >= 0)
                            break;
                    }
                    try
                    {
                        if (matchIndex != null)
                        {
                            // Every span uses the small Label font size. The field label and each
                            // matched piece are bold, and the text between them is plain.
                            double fontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                            searchMatch.Spans.Add(new Span()
                            {
                                Text = fieldName,
                                FontSize = fontSize,
                                FontAttributes = FontAttributes.Bold
                            });
                            // Walks the value, alternating plain text before a match with the bold
                            // match itself, then adds the plain remainder. Example: value "Banana"
                            // with search "an" matches at 1, giving plain "B" and bold "an", and i
                            // becomes 3. The next match at 3 gives bold "an" only, and i becomes
                            // 5. The next search returns -1, so "a" is added plain.
                            for (int i = 0; i < fieldValue.Length;)
                            {
                                if (matchIndex == -1)
                                {
                                    searchMatch.Spans.Add(new Span()
                                    {
                                        Text = fieldValue.Substring(i, fieldValue.Length - i),
                                        FontSize = fontSize
                                    });
                                    break;
                                }
                                else
                                {
                                    if (matchIndex > i)
                                    {
                                        searchMatch.Spans.Add(new Span()
                                        {
                                            Text = fieldValue.Substring(i, matchIndex.Value - i),
                                            FontSize = fontSize
                                        });
                                    }
                                    searchMatch.Spans.Add(new Span()
                                    {
                                        Text = fieldValue.Substring(matchIndex.Value, _searchText.Length),
                                        FontSize = fontSize,
                                        FontAttributes = FontAttributes.Bold
                                    });
                                }
                                // Searching resumes just past the match, so overlapping
                                // occurrences are not highlighted twice; "aaa" with "aa" yields
                                // one bold span.
                                i = matchIndex.Value + _searchText.Length;
                                matchIndex = fieldValue?.IndexOf(_searchText, i, StringComparison.OrdinalIgnoreCase);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the spans added so far are kept and still cached below, so
                        // the string is not rebuilt until the search text changes.
                        LogService.Error("Error generating search match formatted string", ex);
                    }
                }
                _searchMatch = searchMatch;
                return searchMatch;
            }
        }

        internal void UpdateRecord(RecordIndex value)
        {
            // Replaces the wrapped record, and the notifications below make bindings re-read the
            // name, access date and load state from it.
            SetRecordIndex(value);
            OnPropertyChanged(nameof(Surname));
            OnPropertyChanged(nameof(FullName));
            OnPropertyChanged(nameof(Initials));
            OnPropertyChanged(nameof(LastAccessDate));
            OnPropertyChanged(nameof(LoadedState));
            OnPropertyChanged(nameof(IsFetching));
        }

        internal void SetSearchText(string searchText)
        {
            // The comparison ignores case, as the matching does, so a change only in letter case
            // keeps the cached highlight. Any other change clears the cache, and the highlight is
            // rebuilt on the next SearchMatch read.
            if (!string.Equals(_searchText, searchText, StringComparison.OrdinalIgnoreCase))
            {
                _searchText = searchText;
                _searchMatch = null;
            }
        }

        /// <summary>
        /// Always accepts thumbnails, capped at the shared media control thumbnail size.
        /// </summary>
        public bool AcceptsThumbnails => true;

        public Size MaxThumbnailSize => ThumbnailSizes.MaxMediaControlThumbnailSize;

        public void SetSource(string sourceName, Func<System.IO.Stream> sourceLoad, Func<ImageContainerThumbnail> thumbnailLoad, int index)
        {
            // Only the thumbnail loader is used; sourceName, sourceLoad and index are ignored.
            // When no thumbnail loader is given, the profile image becomes null.
            ProfileImageSource = thumbnailLoad?.Invoke().ThumbnailLoad?.Invoke();
        }
    }
}
