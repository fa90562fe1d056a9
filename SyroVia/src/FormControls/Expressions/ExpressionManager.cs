using Expressive;
using Expressive.Exceptions;
using Expressive.Expressions;
using Expressive.Functions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dalrinor.Expressions;
using Dalrinor.Protobuf;
using SyroVia.Comms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls.Expressions.Functions;
using SyroVia.Media;
using SyroVia.Messages;
using SyroVia.ViewModels;
using Expression = Expressive.Expression;
using Group = SyroVia.Data.Models.Group;

namespace SyroVia.FormControls.Expressions
{
    internal partial class ExpressionManager : IControlValueChangedHandler, IExpressionManager, IDisposable
    {
        /// <summary>
        /// Participants keyed by each variable their default-value formula reads. Only
        /// EvaluateDefaultExpressions reads this map; keys ignore case.
        /// </summary>
        private readonly IDictionary<string, IList<ExpressionParticipant>> _dataValueControlMap =
            new Dictionary<string, IList<ExpressionParticipant>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Participants keyed by each variable their non-default formula reads. Formulas that read
        /// no plain variable sit under the empty-string key.
        /// </summary>
        private readonly IDictionary<string, IList<ExpressionParticipant>> _dependentControlMap =
            new Dictionary<string, IList<ExpressionParticipant>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Form-wide values passed to every evaluation, such as user, record index and queue
        /// counters. Keys ignore case, so "userid" and "UserId" are one entry.
        /// </summary>
        private readonly IDictionary<string, object> _expressionVariables =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Values that apply only inside one scope. GetValue layers them over the form-wide values
        /// for participants outside the root scope.
        /// </summary>
        private readonly IDictionary<ControlScope, IDictionary<string, object>> _expressionVariablesByScope =
            new Dictionary<ControlScope, IDictionary<string, object>>();

        /// <summary>
        /// Scopes grouped by ParentScopeId. Each registration appends its scope, so a scope appears
        /// once per formula registered in it.
        /// </summary>
        private readonly IDictionary<int, IList<ControlScope>> _parentScopeMap =
            new Dictionary<int, IList<ControlScope>>();

        /// <summary>
        /// The controls whose formulas RegisterControlExpressions registered, by control id and scope,
        /// so each of their participants knows its control.
        /// </summary>
        private readonly IDictionary<(int, ControlScope), (IFormControl, XControlType)> _participantControls =
            new Dictionary<(int, ControlScope), (IFormControl, XControlType)>();

        /// <summary>
        /// Built on first use rather than in Initialise. Its functions capture _renderState and the
        /// repositories, so those must be assigned before the first formula is parsed. Not
        /// thread-safe (false).
        /// </summary>
        private Lazy<Context> _expressionContext;
        private IDictionary<string, FormInstanceCount> _instanceCounts;
        private int? _seed;
        private IEnumerable<IControlValueChangedHandler> _subscribers;
        private IEnumerable<Group> _userGroups;
        private FormRenderState _renderState;

        private readonly GroupValueDataProvider _groupValueDataProvider;
        private readonly IDictionaryRepository _dictionaryRepository;
        private readonly IFormRepository _formRepository;
        private readonly Comms.IOutgoingDirectoryHelper _outgoingDirectoryHelper;
        private readonly IRecordIndexIdProvider _recordIndexIdProvider;
        private readonly IRecordIndexRepository _recordIndexRepository;
        private IFormDataRepository _formDataRepository;
        private IFormVersionRepository _formVersionRepository;
        private int _totalEvaluationCount;
        private int _totalExpressionCount;

        public ExpressionManager(IDictionaryRepository dictionaryRepository,
            IFormRepository formRepository,
            IRecordIndexRepository recordIndexRepository)
        {
            _groupValueDataProvider = new GroupValueDataProvider();
            _outgoingDirectoryHelper = DependencyService.Get<Comms.IOutgoingDirectoryHelper>();
            _dictionaryRepository = dictionaryRepository;
            _formRepository = formRepository;
            _recordIndexRepository = recordIndexRepository;
            // Starts from the current record's index id. GetValue can override it for a single
            // evaluation through SetTemporaryRecordIndexId.
            _recordIndexIdProvider = new RecordIndexIdProvider(SessionStateManager.Current.CurrentRecord?.RecordIndexId);
        }

        public int EvaluationCount => _totalEvaluationCount;

        public int ExpressionCount => _totalExpressionCount;

        internal void EvaluateAllExpressions()
        {
            // A null participant list makes Evaluate pick only the participants whose key already
            // has a value in _expressionVariables.
            Evaluate(null, null, true);
        }

        internal void EvaluateExpressions(ExpressionType expressionType)
        {
            // Evaluated without render behaviour, so repeat and one-scope re-evaluation is skipped
            // for this type-only pass.
            Evaluate(_dependentControlMap.Values.SelectMany(l => l)
                .Where(p => p.ExpressionType == expressionType), null, false);
        }

        public void EvaluateExpressions(HashSet<string> changedVariables)
        {
            // Filters on the participant's name, not on the key the participant was registered under.
            Evaluate(_dependentControlMap.Values.SelectMany(l => l)
                .Where(p => changedVariables.Contains(p.Name)), null, true);
        }

        public void EvaluateExpressionsForScope(ControlScope scope)
        {
            Evaluate(_dependentControlMap.Values.SelectMany(l => l)
                .Where(p => p.Scope == scope), null, true);
        }

        internal void EvaluateDefaultExpressions(HashSet<string> messageVariables)
        {
            // Reads the default-value map, so only default formulas run here, and without render
            // behaviour.
            Evaluate(_dataValueControlMap.Values.SelectMany(l => l)
                .Where(l => messageVariables.Contains(l.Name)), null, false);
        }

        internal void EvaluateDependentExpressions(string dataValueChangeVariable, string[] overridingRecordIndexIds = null)
        {
            // A variable no formula reads is ignored. It is not an error.
            if (_dependentControlMap.TryGetValue(dataValueChangeVariable, out var participants))
            {
                Evaluate(participants, overridingRecordIndexIds, true);
            }
        }

        internal void SetInstanceCounts(IDictionary<string, FormInstanceCount> instanceCounts)
        {
            _instanceCounts = instanceCounts;
        }

        internal void SetSeed(int? seed)
        {
            _seed = seed;
        }

        internal void SetUsersGroups(IEnumerable<Group> users)
        {
            _userGroups = users;
        }
        
        /// <summary>
        /// A null user leaves the previous user values in place. A null recordIndex stores null ids
        /// rather than skipping them.
        /// </summary>
        internal void SetUserValues(User user, RecordIndex recordIndex)
        {
            if (user != null)
            {
                _expressionVariables["UserId"] = user.UserId;
                _expressionVariables["UserName"] = user.UserName;
                _expressionVariables["UserFirstName"] = user.FirstName;
                _expressionVariables["UserSurname"] = user.Surname;
                _expressionVariables["UserMobilePhone"] = user.MobilePhone;
                _expressionVariables["UserJobTitle"] = user.JobTitle;
                _expressionVariables["UserEmail"] = user.Email;
                _expressionVariables["UserShortDate"] = user.ShortDate;
                _expressionVariables["UserRecordIndexId"] = recordIndex?.ServerRecordIndexId;
                _expressionVariables["UserRecordTypeId"] = recordIndex?.RecordTypeId;
            }
        }

        internal void SetRecordIndexValues(RecordIndex recordIndex)
        {
            // A null record leaves every previous record value untouched. Values are replaced, not
            // merged, for a non-null record.
            if (recordIndex is {})
            {
                _expressionVariables["ServerRecordIndexId"] = recordIndex.ServerRecordIndexId;
                _expressionVariables["TempRecordIndexId"] = recordIndex.TempRecordIndexId;
                _expressionVariables["RecordTypeId"] = recordIndex.RecordTypeId;
                _expressionVariables["FirstNames"] = recordIndex.FirstNames;
                _expressionVariables["Surname"] = recordIndex.Surname;
                _expressionVariables["DateOfBirth"] = recordIndex.DateOfBirth;
                _expressionVariables["IdNumber"] = recordIndex.IdNumber;
                _expressionVariables["Address1"] = recordIndex.Address1;
                _expressionVariables["Address2"] = recordIndex.Address2;
                _expressionVariables["TownCity"] = recordIndex.TownCity;
                _expressionVariables["County"] = recordIndex.County;
                _expressionVariables["PostCode"] = recordIndex.PostCode;
                _expressionVariables["Status"] = recordIndex.Status;
                _expressionVariables["ExternalId"] = recordIndex.ExternalId;
                _expressionVariables["ExternalStatus"] = recordIndex.ExternalStatus;
                _expressionVariables["LastEditBy"] = recordIndex.LastEditBy;
                _expressionVariables["LastEditDate"] = recordIndex.LastEditDate;
                _expressionVariables["MobilePhone"] = recordIndex.MobilePhone;
                _expressionVariables["Phone"] = recordIndex.Phone;
                _expressionVariables["Email"] = recordIndex.Email;
                _expressionVariables["ProfileImageId"] = recordIndex.ProfileImageId;
                _expressionVariables["Custom1"] = recordIndex.Custom1;
                _expressionVariables["Custom2"] = recordIndex.Custom2;
                _expressionVariables["Custom3"] = recordIndex.Custom3;
                _expressionVariables["Custom4"] = recordIndex.Custom4;
                _expressionVariables["Custom5"] = recordIndex.Custom5;
                _expressionVariables["Custom6"] = recordIndex.Custom6;
                _expressionVariables["Custom7"] = recordIndex.Custom7;
                _expressionVariables["Custom8"] = recordIndex.Custom8;
                _expressionVariables["Custom9"] = recordIndex.Custom9;
                _expressionVariables["Custom10"] = recordIndex.Custom10;
                _expressionVariables["Custom11"] = recordIndex.Custom11;
                _expressionVariables["Custom12"] = recordIndex.Custom12;
                _expressionVariables["Custom13"] = recordIndex.Custom13;
                _expressionVariables["Custom14"] = recordIndex.Custom14;
                _expressionVariables["Custom15"] = recordIndex.Custom15;
                _expressionVariables["Custom16"] = recordIndex.Custom16;
                _expressionVariables["Custom17"] = recordIndex.Custom17;
                _expressionVariables["Custom18"] = recordIndex.Custom18;
                _expressionVariables["Custom19"] = recordIndex.Custom19;
                _expressionVariables["Custom20"] = recordIndex.Custom20;
                _expressionVariables["Custom21"] = recordIndex.Custom21;
                _expressionVariables["Custom22"] = recordIndex.Custom22;
                _expressionVariables["Custom23"] = recordIndex.Custom23;
                _expressionVariables["Custom24"] = recordIndex.Custom24;
                _expressionVariables["Custom25"] = recordIndex.Custom25;
                _expressionVariables["Custom26"] = recordIndex.Custom26;
                _expressionVariables["Custom27"] = recordIndex.Custom27;
                _expressionVariables["Custom28"] = recordIndex.Custom28;
                _expressionVariables["Custom29"] = recordIndex.Custom29;
                _expressionVariables["Custom30"] = recordIndex.Custom30;
                _expressionVariables["Custom31"] = recordIndex.Custom31;
                _expressionVariables["Custom32"] = recordIndex.Custom32;
                _expressionVariables["Custom33"] = recordIndex.Custom33;
                _expressionVariables["Custom34"] = recordIndex.Custom34;
                _expressionVariables["Custom35"] = recordIndex.Custom35;
                _expressionVariables["Custom36"] = recordIndex.Custom36;
                _expressionVariables["Custom37"] = recordIndex.Custom37;
                _expressionVariables["Custom38"] = recordIndex.Custom38;
                _expressionVariables["Custom39"] = recordIndex.Custom39;
                _expressionVariables["Custom40"] = recordIndex.Custom40;
                _expressionVariables["Custom41"] = recordIndex.Custom41;
                _expressionVariables["Custom42"] = recordIndex.Custom42;
                _expressionVariables["Custom43"] = recordIndex.Custom43;
                _expressionVariables["Custom44"] = recordIndex.Custom44;
                _expressionVariables["Custom45"] = recordIndex.Custom45;
                _expressionVariables["Custom46"] = recordIndex.Custom46;
                _expressionVariables["Custom47"] = recordIndex.Custom47;
                _expressionVariables["Custom48"] = recordIndex.Custom48;
                _expressionVariables["Custom49"] = recordIndex.Custom49;
                _expressionVariables["Custom50"] = recordIndex.Custom50;
                _expressionVariables["Custom51"] = recordIndex.Custom51;
                _expressionVariables["Custom52"] = recordIndex.Custom52;
                _expressionVariables["Custom53"] = recordIndex.Custom53;
                _expressionVariables["Custom54"] = recordIndex.Custom54;
                _expressionVariables["Custom55"] = recordIndex.Custom55;
                _expressionVariables["Custom56"] = recordIndex.Custom56;
                _expressionVariables["Custom57"] = recordIndex.Custom57;
                _expressionVariables["Custom58"] = recordIndex.Custom58;
                _expressionVariables["Custom59"] = recordIndex.Custom59;
                _expressionVariables["Custom60"] = recordIndex.Custom60;
                _expressionVariables["Custom61"] = recordIndex.Custom61;
                _expressionVariables["Custom62"] = recordIndex.Custom62;
                _expressionVariables["Custom63"] = recordIndex.Custom63;
                _expressionVariables["Custom64"] = recordIndex.Custom64;
                _expressionVariables["Custom65"] = recordIndex.Custom65;
                _expressionVariables["Custom66"] = recordIndex.Custom66;
                _expressionVariables["Custom67"] = recordIndex.Custom67;
                _expressionVariables["Custom68"] = recordIndex.Custom68;
                _expressionVariables["Custom69"] = recordIndex.Custom69;
                _expressionVariables["Custom70"] = recordIndex.Custom70;
                _expressionVariables["Custom71"] = recordIndex.Custom71;
                _expressionVariables["Custom72"] = recordIndex.Custom72;
                _expressionVariables["Custom73"] = recordIndex.Custom73;
                _expressionVariables["Custom74"] = recordIndex.Custom74;
                _expressionVariables["Custom75"] = recordIndex.Custom75;
                _expressionVariables["Custom76"] = recordIndex.Custom76;
                _expressionVariables["Custom77"] = recordIndex.Custom77;
                _expressionVariables["Custom78"] = recordIndex.Custom78;
                _expressionVariables["Custom79"] = recordIndex.Custom79;
                _expressionVariables["Custom80"] = recordIndex.Custom80;
                _expressionVariables["Custom81"] = recordIndex.Custom81;
                _expressionVariables["Custom82"] = recordIndex.Custom82;
                _expressionVariables["Custom83"] = recordIndex.Custom83;
                _expressionVariables["Custom84"] = recordIndex.Custom84;
                _expressionVariables["Custom85"] = recordIndex.Custom85;
                _expressionVariables["Custom86"] = recordIndex.Custom86;
                _expressionVariables["Custom87"] = recordIndex.Custom87;
                _expressionVariables["Custom88"] = recordIndex.Custom88;
                _expressionVariables["Custom89"] = recordIndex.Custom89;
                _expressionVariables["Custom90"] = recordIndex.Custom90;
                _expressionVariables["Custom91"] = recordIndex.Custom91;
                _expressionVariables["Custom92"] = recordIndex.Custom92;
                _expressionVariables["Custom93"] = recordIndex.Custom93;
                _expressionVariables["Custom94"] = recordIndex.Custom94;
                _expressionVariables["Custom95"] = recordIndex.Custom95;
                _expressionVariables["Custom96"] = recordIndex.Custom96;
                _expressionVariables["Custom97"] = recordIndex.Custom97;
                _expressionVariables["Custom98"] = recordIndex.Custom98;
                _expressionVariables["Custom99"] = recordIndex.Custom99;
            }
        }

        private string UpdateDependentVariableName(string expressionText,
            string variableName,
            IDictionary<string, IList<string>> referenceVariables)
        {
            // Matches "~Parent~.~Child~" references, for example "~Grid~.~Col~". Each match either
            // collapses to the child when the parent is this control, or is recorded in
            // referenceVariables.
            var matches = Regex.Matches(expressionText, @"~\w+~\.~\w+~");
            foreach (var match in matches)
            {
                var matchedStrings = match.ToString().Split('.');
                var parent = matchedStrings[0];
                var child = matchedStrings[1];

                // Remove tilde from start and end of parent and child
                child = child.Substring(1, child.Length - 2);
                var parentName = parent.Substring(1, parent.Length - 2);

                // A reference to this control's own name is stripped to its child part, so it
                // resolves against the control's own variables.
                if (string.Equals(parentName, variableName, StringComparison.OrdinalIgnoreCase))
                {
                    // We know the variable belongs to this control, so no need to
                    // complicate things with parent things, we can just look under
                    // the current controlName
                    expressionText = expressionText.Replace(parent + ".", string.Empty);
                }
                else
                {
                    // Duplicates are allowed here. RegisterExpression later adds children only if
                    // they are absent.
                    if (referenceVariables.ContainsKey(parentName))
                        referenceVariables[parentName].Add(child);
                    else
                        referenceVariables.Add(parentName, new List<string>
                        {
                            child
                        });
                    // Rewrites the parent's trailing tilde form into a plain dotted name that the
                    // parser reads as one variable.
                    expressionText = expressionText.Replace(parentName + "~.",
                        parentName + ".");
                }
            }

            return expressionText;
        }

        private Expression CreateExpression(string variableName,
            string expressionText,
            IDictionary<string, IList<string>> referenceVariables)
        {
            // Order matters. Parent references are resolved first, while their tildes are still
            // present, then the label tokens, then the class token.
            expressionText =
                UpdateDependentVariableName(expressionText, variableName, referenceVariables);
            expressionText =
                ReplaceVariables(expressionText, Constants.GroupLabel, Constants.ParentControl);
            expressionText =
                ReplaceVariables(expressionText, Constants.FormLabel, Constants.ParentForm);
            expressionText =
                ReplaceVariables(expressionText, Constants.DictionaryLabel, Constants.DictionaryControl);
            expressionText =
                ReplaceVariables(expressionText, Constants.RecordLabel, Constants.RecordControl);
            expressionText = expressionText.Replace(Constants.Class, Constants.Reference);

            // Parsing happens against the shared lazy context, so the first CreateExpression call
            // builds all registered functions.
            return new Expression(expressionText, _expressionContext.Value);
        }

        private TValueType GetValue<TValueType>(ExpressionParticipant participant)
        {
            // Overrides the record index id only for this evaluation. The finally block restores
            // it even when evaluation throws.
            var tempRecordIndexId = this._recordIndexIdProvider.SetTemporaryRecordIndexId(participant.OverridingRecordIndexId);
            try
            {
                // ToDictionary throws when two sources share a key, so the form-wide values and
                // the render state's values must not overlap. The merged result compares keys
                // case-sensitively. Example: {A:1} with {B:2} gives both; {A:1} with {A:2} throws.
                var expressionVariables =
                    MergeDictionaries(new IDictionary<string, object>[]
                        {_expressionVariables, _renderState.GetExpressionVariables(participant.Scope)});
                // A non-root scope must already have scoped values set through SetScopedValue, or
                // the indexer throws KeyNotFoundException. Scoped values overwrite merged ones of
                // the same name.
                if (participant.Scope != ControlScope.Root)
                    foreach (var entry in _expressionVariablesByScope[participant.Scope])
                        expressionVariables[entry.Key] = entry.Value;

                var evaluator = new ExpressionEvaluator();
                return evaluator.Evaluate<TValueType>(participant, expressionVariables);
            }
            finally
            {
                tempRecordIndexId?.Dispose();
            }
        }

        public TValueType Evaluate<TValueType>(string expressionText,
            ControlScope controlScope = default,
            int? overridingRecordIndexId = null)
        {
            // A one-off participant: it is not registered, so nothing re-runs it when its variables change.
            var expression = CreateExpression(_renderState.FormName, expressionText, new Dictionary<string, IList<string>>());
            var participant = new ExpressionParticipant(0, _renderState.FormName, expression,
                ExpressionType.Value, null, controlScope, expressionText, overridingRecordIndexId);

            return GetValue<TValueType>(participant);
        }

        private Context CreateExpressionContext()
        {
            // Case is ignored both for names in formula text and for string equality, matching the
            // case-insensitive variable maps.
            var context = new Context(ExpressiveOptions.IgnoreCaseForParsing |
                                      ExpressiveOptions.IgnoreCaseForEquality);

            ExpressionRegistrar.Register(context, e => LogService.Error(e?.ToString() ?? "Unknown exception", e));
            context.RegisterFunction(new InFunction(), true);

            // Simple data
            context.RegisterFunction("Seed", (e, v) => _seed);
            // A name missing from _instanceCounts yields 0. _instanceCounts must be set through
            // SetInstanceCounts before any formula calls these.
            context.RegisterFunction("CountLocked", (e, v) => _instanceCounts.TryGetValue(e[0].Evaluate(v).ToString(), out var instance) ? instance.LockedCount : 0);
            context.RegisterFunction("Count", (e, v) => _instanceCounts.TryGetValue(e[0].Evaluate(v).ToString(), out var instance) ? instance.InstanceCount : 0);
            // Compares group descriptions with Equals on the evaluated argument. A non-string
            // argument never matches. With no groups set, the result is false.
            context.RegisterFunction("IsUserInGroup", (e, v) => _userGroups?.FirstOrDefault(g => g.Description.Equals(e[0].Evaluate(v))) is {});

            context.RegisterFunction("GetData", (e, v) =>
            {
                try
                {
                    // Runs the async lookup on the thread pool and blocks on it. This keeps the
                    // awaited continuation off the calling UI context while the formula engine
                    // waits synchronously. Any failure is logged and yields null.
                    return Task.Run(async () => await _groupValueDataProvider.GetValueAsync(e[0].Evaluate(v).ToString())).Result;
                }
                catch (Exception exception) 
                {
                    LogService.Error("GetData failed", exception);
                }
                return null;
            });


            // Services
            context.RegisterFunction(new IsValidFunction(_renderState));
            // The user id is read once, when the context is built. A later change of session user
            // does not reach these functions until Initialise builds a new context.
            context.RegisterFunction(new DictionaryFunction(_dictionaryRepository,
                new FormControlValueConverter("Expression"),
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId));
            context.RegisterFunction(new DictionaryUpdateFunction(_dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new PlatformFunction());

            context.RegisterFunction(new DalrinorVersionFunction());
            // True only when the outgoing queue has no pending items.
            context.RegisterFunction("IsSynchronised", (e, v) => _outgoingDirectoryHelper.GetPending().Count == 0);


            // Triggers a send from inside a formula, so it runs every time its participant is
            // evaluated.
            context.RegisterFunction("AttemptSend", (e, v) =>
            {
                MessagingCenter.Send(new RequestCommsRefreshMessage(false), Constants.AppMessage.RequestCommsRefresh);
                return true;
            });


            context.RegisterFunction("TodayFromParts", GetTodayAsParts);
            context.RegisterFunction("AgeFromParts", (e, v) => RecordControlValues.GetAge(
                Convert.ToInt32(e[0].Evaluate(v)),
                Convert.ToInt32(e[1].Evaluate(v)),
                Convert.ToInt32(e[2].Evaluate(v))));
            context.RegisterFunction("AgeAtDate", (e, v) => RecordControlValues.GetAge(
                Convert.ToInt32(e[0].Evaluate(v)),
                Convert.ToInt32(e[1].Evaluate(v)),
                Convert.ToInt32(e[2].Evaluate(v)),
                Convert.ToInt32(e[3].Evaluate(v)),
                Convert.ToInt32(e[4].Evaluate(v)),
                Convert.ToInt32(e[5].Evaluate(v))));


            context.RegisterFunction(new ControlValuesAllFunction(_formVersionRepository,
                _formDataRepository, _recordIndexIdProvider));
            context.RegisterFunction(new ControlValueFunction(_formVersionRepository,
                _formDataRepository, _recordIndexIdProvider));
            context.RegisterFunction(new ControlValuesLockedFunction(_formVersionRepository,
                _formDataRepository, _recordIndexIdProvider));

            context.RegisterFunction("FirstChecked", (e, v) => RecordControlValues.FirstChecked(
                _expressionVariables));
            // A form counts as saved when the current record holds an instance of it.
            context.RegisterFunction("HasFormBeenSaved",(e, v) => _instanceCounts.TryGetValue(e[0].Evaluate(v).ToString(), out var instance) && instance.InstanceCount > 0);

            // The second argument must evaluate to an object array. Example: delimiter ", " with
            // [1, 2] gives "1, 2". Any other type becomes null after "as", and ConvertAll throws.
            context.RegisterFunction("ConcatWithDelimiter",
                (e, v) => string.Join(e[0].Evaluate(v).ToString(),
                    Array.ConvertAll(e[1].Evaluate(v) as dynamic[], x => x.ToString())));
            // Looks up the current value by the first argument's formula text, not its result. A
            // name absent from _expressionVariables throws KeyNotFoundException.
            context.RegisterFunction("HasControlValueReachedLimit", (e, v) => RecordControlValues
                .HasValueReachedLimit(e[0].Evaluate(v),
                    (dynamic) _expressionVariables[e[0].ToString()],
                    Convert.ToInt32(e[1].Evaluate(v)), Convert.ToInt32(e[2].Evaluate(v))));

            context.RegisterFunction("LastFiveMinutes", RecordControlValues.LastFiveMinutes);
            context.RegisterFunction("BetweenTimes", RecordControlValues.BetweenTimes);
            context.RegisterFunction("NowCountWithinRange", RecordControlValues.NowCountWithinRange);

            // File expressions
            context.RegisterFunction(new CopyMediaItemFunction(_renderState));
            context.RegisterFunction(new RemoveMediaItemFunction(_renderState));
            context.RegisterFunction(new MediaItemForIdFunction(_renderState));
            context.RegisterFunction(new MediaItemReadFunction());
            context.RegisterFunction(new MediaItemUpdateMetadataFunction(_renderState));
            context.RegisterFunction(new RecordReadFunction(_recordIndexRepository));
            context.RegisterFunction(new PlateIdFunction(_formRepository));
            context.RegisterFunction(new DataSourceFunction(_renderState));


            context.RegisterFunction(new TableFunction("GetCell",
                _dictionaryRepository,
                _recordIndexIdProvider, 
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetCellCount",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetCellValues",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetColumn",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetColumnsAsList",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetFilteredColumn",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));
            context.RegisterFunction(new TableFunction("GetRow",
                _dictionaryRepository,
                _recordIndexIdProvider,
                SessionStateManager.Current.CurrentUser.UserId,
                SessionStateManager.Current.CurrentUser.UserName));

            return context;
        }

        private IDictionary<string, object> MergeDictionaries(IDictionary<string, object>[] dictionaries)
        {
            // Keys duplicated across the inputs throw ArgumentException. The caller's catch then
            // logs the participant as failed.
            return dictionaries.SelectMany(d => d)
                .ToDictionary(k => k.Key, v => v.Value);
        }
        
        /// <summary>
        /// Today's date as its parts: year, month and day, e.g. [2024, 5, 6].
        /// </summary>
        private static object GetTodayAsParts(IExpression[] parameters, IDictionary<string, object> variables)
        {
            var today = DateTime.Today;
            return new object[] { today.Year, today.Month, today.Day };
        }

        private static T CalculateExpressionResult<T>(object expressionResultValue, object defaultValue)
        {
            try
            {
                var type = expressionResultValue?.GetType();

                // A null result falls back to defaultValue. A null defaultValue makes GetType
                // throw here, outside the try.
                if (type == null || expressionResultValue == null)
                    return (T)Convert.ChangeType(defaultValue, defaultValue.GetType());

                // Strings are converted to T with Convert.ChangeType. Example: "12" with T int
                // gives 12, and "abc" throws and falls back to the default.
                if (type == typeof(string))
                    return (T)Convert.ChangeType(expressionResultValue, typeof(T)); // Default string result type

                if (expressionResultValue is int i)
                    return (T)Convert.ChangeType(i, typeof(T));

                if (expressionResultValue is decimal m)
                    return (T)Convert.ChangeType(m, typeof(T));

                if (expressionResultValue is float f)
                    return (T)Convert.ChangeType(f, typeof(T));

                if (expressionResultValue is double d)
                    return (T)Convert.ChangeType(d, typeof(T));
            }
            catch (Exception e)
            {
                LogService.Error($"CalculateExpressionResult failed {expressionResultValue}", e);
            }
            // Any result of a type not listed above, and any failed conversion, also falls back to
            // defaultValue.
            return (T)Convert.ChangeType(defaultValue, defaultValue.GetType());
        }

        private void Evaluate(IEnumerable<ExpressionParticipant> participants,
            string[] overridingRecordIndexIds,
            bool evaluateRenderBehaviour)
        {
            // The queue counters are refreshed before every pass. Formulas that read them are
            // re-run on the main thread after this pass has finished, not inline.
            var changedVariables = new List<string>();

            // Evaluate the bases
            EvaluateBaseExpression($"AppQueue{AppConstants.AppSeparator}PendingRequests", _outgoingDirectoryHelper.GetPending().Count, changedVariables);
            EvaluateBaseExpression($"AppQueue{AppConstants.AppSeparator}ConnectFailCount", AppSettings.ConnectFailCount, changedVariables);
            EvaluateBaseExpression($"AppQueue{AppConstants.AppSeparator}OutgoingDataSize", AppSettings.SystemOutgoingSize, changedVariables);
            EvaluateBaseExpression($"AppQueue{AppConstants.AppSeparator}TotalSentCount", AppSettings.SystemOutgoingTotalCount, changedVariables);
            EvaluateBaseExpression($"AppQueue{AppConstants.AppSeparator}TotalSentSize", AppSettings.SystemOutgoingTotalSize, changedVariables);

            if (changedVariables.Any())
            {
                LogService.Debug("EvaluateBaseExpression <-- Applying changes");
                // Posted rather than run inline, so the dependent re-evaluation cannot re-enter
                // this loop.
                Device.BeginInvokeOnMainThread(() =>
                {
                    foreach (var variable in changedVariables)
                    {
                        EvaluateDependentExpressions(variable);
                    }
                });
            }

            // With no participants given, only keys that have a value in _expressionVariables are
            // evaluated. Participants under the empty key are skipped.
            if (participants == null)
                participants = _dependentControlMap.Where(KeyMatchesVariables)
                    .SelectMany(l => l.Value);

            var sw = new StopwatchProfiler($"{nameof(ExpressionManager)}-{nameof(Evaluate)}", true);
            foreach (var participant in participants)
            {
                // Init sw for just this foreach evaluation
                using var swForeach = new StopwatchProfiler(nameof(Evaluate), true);

                try
                {
                    swForeach.Print("GetValue Start");
                    // A failure here or in any later step is logged per participant, and the loop
                    // continues with the next one.
                    var result = GetValue<object>(participant);
                    swForeach.Print("GetValue End");

                    swForeach.Print("participant.SetValueAction Start");
                    
                    var appliedChanges = false;
                    var skipRender = false;
                    // A delegate decides whether the change counts as applied. Without one, only
                    // IDataControl participants get a value written back.
                    if (participant.SetValueAction != null)
                    {
                        appliedChanges = participant.SetValueAction.Invoke(participant.Name, result);
                    }
#if DATA_CONTROLS_OF_ANOTHER_APP_VERSION // IDataControl, a participant's data type and the login record update exist nowhere in this app; every registration here supplies an action
                    else
                    {
                        try
                        {
                            switch (participant.Control)
                            {
                                case IDataControl dataControl:
                                    // The result is converted to the control's data type before it
                                    // is stored. UpdateData below therefore receives the converted
                                    // value for data controls.
                                    result = FormControlValueConverter.ConvertToDataTypeValue(participant.DataType,
                                        result);
                                    dataControl.SetValue(result);
                                    // reEvaluateDependencies is false because this loop drives
                                    // dependants itself. Buttons suppress the change message.
                                    appliedChanges = _renderState.UpdateControlValue(participant.Variable,
                                        participant.Control.ControlState.ControlScope,
                                        dataControl.GetValue(),
                                        reEvaluateDependencies: false,
                                        suppressMessage: participant.ControlType == XControlType.Button);

                                    // Suppress render refresh for button login expression
                                    if (participant.Expression?.ToString() == "Login()")
                                    {
                                        skipRender = true;
                                        // Compares the text "True", which is what a boolean true
                                        // gives from ToString. Any other result skips the
                                        // post-login update.
                                        if (result?.ToString() == "True")
                                        {
                                            // Send post login data
                                            _renderState.ApplyPostLoginRecordUpdate();
                                        }
                                    }

                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            LogService.Error($"Applying result {participant.ParticipantId}", e);
                        }
                
                    }
#endif
                    swForeach.Print("participant.SetValueAction End");

#if DATA_CONTROLS_OF_ANOTHER_APP_VERSION // the render state keeps no data values apart from the control states
                    // Update data value dependants
                    _renderState.UpdateData(participant.Variable, result);
#endif

                    if (!skipRender)
                    {
                        // Media containers take a result list directly and never raise
                        // OnControlValueChanged here.
                        if (participant.Control is IMediaContainer mediaContainer)
                        {
                            if (result is List<MediaItem> mediaItems)
                                mediaContainer.ControlState.SetMediaItems(mediaItems);
                        }
                        else if (appliedChanges && participant.Control is {} && participant.ControlType != XControlType.LinkButton)
                        {
                            // The handlers hear of the change as they do from the other
                            // controllers, so formulas that read this control run in turn.
                            foreach (var subscriber in _subscribers)
                                subscriber.OnControlValueChanged(new ControlIdentifier(participant.Control.ControlState.ControlId,
                                        participant.Control.ControlState.ControlName),
                                    new [] { participant.Name });
                        }

                    }

                    // Counts only participants that got through without an exception.
                    _totalEvaluationCount++;
                }
                catch (ExpressiveException e)
                {
                    LogService.Error($"General error evaluating {participant.Name}", e);
                }
                catch (Exception e)
                {
                    LogService.Error($"Expression exception evaluating variable {participant.Name}", e);
                }
            }

            sw.Print("Evaluate Clean-up");
            // Nested passes pass false, so render behaviour expands at most one level and cannot
            // recurse indefinitely.
#if EXPRESSION_RENDER_BEHAVIOUR_OF_ANOTHER_APP_VERSION // render preferences (RenderOne, RenderRepeat) exist nowhere in this app: FormRenderState has none
            if (evaluateRenderBehaviour)
            {
                // RenderOneRepeat matches this first branch, so its else-if arm is reached only
                // for RenderOne.
                if (_renderState.Preferences is {ExpressionRenderBehaviour: ExpressionRenderBehaviour.RenderRepeat or ExpressionRenderBehaviour.RenderOneRepeat} presentInstructions)
                    foreach (var item in presentInstructions.Instructions)
                    {
                        var enumerable = _dependentControlMap.Values.SelectMany(l => l)
                            .Where(p => p.Scope == item.LoopIndexScope);
                        // Re-runs every participant in each instruction's loop scope. A
                        // participant that sits in several such scopes is evaluated once per
                        // scope.
                        Evaluate(enumerable, overridingRecordIndexIds, false);
                    }
                else if (_renderState.Preferences is { ExpressionRenderBehaviour: ExpressionRenderBehaviour.RenderOne or ExpressionRenderBehaviour.RenderOneRepeat } preferences){
                    var enumerable = _dependentControlMap.Values.SelectMany(l => l)
                        .Where(p => p.Scope == preferences.Content.ControlScope);
                    Evaluate(enumerable, overridingRecordIndexIds, false);
                }
            }
#endif
            sw.Print("Evaluate Disposing");
            sw.Dispose();
        }

        private void EvaluateBaseExpression(string variableName, int newValue, IList<string> changedVariables)
        {
            // Only variables that some formula reads are tracked, which saves work for unused
            // counters.
            if (!_dependentControlMap.ContainsKey(variableName))
                return;
            // Updates only when a value of exactly this boxed type is already cached. A missing
            // entry, or an entry boxed as long when int is passed, leaves the cache unchanged and
            // reports no change.
            if (_expressionVariables.TryGetValue(variableName, out var cachedValue) && cachedValue is int i)
            {
                if (i != newValue)
                {
                    _expressionVariables[variableName] = newValue;
                    changedVariables.Add(variableName);
                }
            }
        }

        /// <summary>
        /// The long counterpart of the overload above. An int already in the cache never matches
        /// here.
        /// </summary>
        private void EvaluateBaseExpression(string variableName, long newValue, IList<string> changedVariables)
        {
            if (!_dependentControlMap.ContainsKey(variableName))
                return;
            if (_expressionVariables.TryGetValue(variableName, out var cachedValue) && cachedValue is long l)
            {
                if (l != newValue)
                {
                    _expressionVariables[variableName] = newValue;
                    changedVariables.Add(variableName);
                }
            }
        }

        private void RegisterExpression(ExpressionParticipant participant, string variableName,
            IDictionary<string, IList<ExpressionParticipant>> map)
        {
            // A participant may be added more than once under one key. Consumers that need
            // uniqueness use Distinct.
            if (map.ContainsKey(variableName))
                map[variableName].Add(participant);
            else
                map.Add(variableName, new List<ExpressionParticipant> {participant});
        }

        private string ReplaceVariables(string original, string regexVariable, string regexReplacement)
        {
            // The pattern is escaped so the label is matched literally. "$" is doubled in the
            // replacement because Regex.Replace treats "$" as a substitution marker.
            return Regex.Replace(original, Regex.Escape(regexVariable),
                regexReplacement.Replace(@"$", @"$$"),
                RegexOptions.IgnoreCase);
        }

        public IReadOnlyCollection<string> GetDependencies(string expressionText)
        {
            try
            {
                // Parses with a throwaway reference map, so this query never adds to a control's
                // reference variables.
                var expression = CreateExpression(_renderState.FormName, expressionText, new Dictionary<string, IList<string>>());
                // The class reference token is dropped because it names the control itself, not a
                // dependency.
                return expression.ReferencedVariables
                    .Where(v => !v.Equals(Constants.Reference, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            catch (Exception e)
            {
                LogService.Error("Unable getting dependencies for expression " + expressionText, e);
            }
            // A parse failure is logged and reported as no dependencies.
            return new List<string>();
        }

        public void RegisterExpression(int participantId,
            string participantName,
            string expressionText,
            Func<string, object, bool> delegateAction,
            IDictionary<string, IList<string>> referenceVariables,
            ExpressionType expressionType,
            ControlScope controlScope,
            int? overridingRecordIndexId = null)
        {
            // Counted before parsing, so formulas that fail to parse are included in
            // ExpressionCount.
            _totalExpressionCount++;
            using var sw = new StopwatchProfiler($"{nameof(ExpressionManager)}.{nameof(RegisterExpression)}", true);

            try
            {
                sw.Print("CreateExpression Start");
                var expression = CreateExpression(_renderState.FormName, expressionText, referenceVariables);
                sw.Print("CreateExpression End");

                var participant = new ExpressionParticipant(participantId, participantName, expression,
                    expressionType, delegateAction, controlScope, expressionText, overridingRecordIndexId);
                if (_participantControls.TryGetValue((participantId, controlScope), out var participantControl))
                    (participant.Control, participant.ControlType) = participantControl;
            
                // Maintain parent options map
                if (_parentScopeMap.ContainsKey(controlScope.ParentScopeId))
                    _parentScopeMap[controlScope.ParentScopeId].Add(controlScope);
                else
                    _parentScopeMap.Add(controlScope.ParentScopeId, new List<ControlScope> {controlScope});

                IDictionary<string, IList<ExpressionParticipant>> map = _dependentControlMap;
                // Default-value formulas go only to _dataValueControlMap. They never run through
                // the dependent-variable paths.
                if (expressionType == ExpressionType.DefaultValue)
                {
                    map =
                        _dataValueControlMap;
                }

                if (map != null)
                    try
                    {
                        sw.Print("Process Dependencies Start");
                        var referencedVariables = expression.ReferencedVariables;
                        sw.Print("Process Dependencies End");
                        // Maintain dependency map
                        if (referencedVariables.Any())
                        {
                            sw.Print("Process Variables Start");
                            var add = false;
                            sw.Print("Foreach Variables Top");
                            foreach (var variable in referencedVariables)
                                if (variable.Contains(".") &&
                                    !variable.StartsWith(Constants.ReferenceDatasourcePrefix))
                                {
                                    var parts = variable.Split('.');
                                    var parent = parts.First();
                                    // Any further dots are dropped. "A.B.C" gives parent "A" and
                                    // child "BC".
                                    var child = string.Join(string.Empty, parts.Skip(1));

                                    // Register reference variables (so controls like data-grids know what other fields they use before actually being rendered)
                                    if (referenceVariables.ContainsKey(parent))
                                    {
                                        if (!referenceVariables[parent].Contains(child))
                                            referenceVariables[parent].Add(child);
                                    }
                                    else
                                    {
                                        referenceVariables.Add(parent, new List<string> {child});
                                    }

                                    RegisterExpression(participant, variable, map);
                                }
                                else if (variable.StartsWith(Constants.ReferenceDatasourcePrefix))
                                {
                                    // Data source references are seeded with their own name minus
                                    // the first character, and are not registered as dependencies.
                                    SetExternalValue(variable, variable.Substring(1));
                                }
                                else
                                {
                                    add = true;
                                    RegisterExpression(participant, variable, map);
                                }
                            sw.Print("Foreach Variables Bottom");

                            // A formula with no plain variable still gets the empty key, so the
                            // full pass in OnLoaded can find it.
                            if (!add)
                                RegisterExpression(participant, string.Empty, map);
                        }
                        else
                        {
                            RegisterExpression(participant, string.Empty, map);
                        }
                    }
                    catch (ExpressiveException e)
                    {
                        LogService.Error(
                            $"Processing dependencies expression {expressionText} with variable {participant.Name}",
                            e);
                    }
            }
            catch (Exception e)
            {
                LogService.Error(
                    $"Creating expression {expressionText} with variable {participantName}",
                    e);
            }
        }

        public void RegisterControlExpressions(IDictionary<string, IList<string>> referenceVariables,
            XControl control,
            IFormControl formControl,
            ControlState controlState,
            ControlScope controlScope, 
            int? overridingRecordIndexId = null)
        {
            _participantControls[(formControl.ControlState.ControlId, controlScope)] = (formControl, control.ControlType);

            // Appearance delegates unbox with (int). A result of any other numeric type throws
            // InvalidCastException, which Evaluate logs, and the property is left unchanged.
            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name, control.XExpression,
                delegate(string name, object value)
                {
                    ((View) formControl).TranslationX = (int) value;
                    // Returning false means the position change never triggers
                    // OnControlValueChanged.
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name, control.YExpression,
                delegate(string name, object value)
                {
                    ((View) formControl).TranslationY = (int) value;
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name, control.ZIndexExpression,
                delegate(string name, object value)
                {
                    formControl.ZIndex = (int) value;
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name, control.WidthExpression,
                delegate(string name, object value)
                {
                    formControl.WidthRequest = (int) value;
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name, control.HeightExpression,
                delegate(string name, object value)
                {
                    formControl.HeightRequest = (int) value;
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            RegisterAppearanceExpression(formControl.ControlState.ControlId, control.Name,
                control.CornerRadiusExpression,
                delegate(string name, object value)
                {
                    formControl.CornerRadius = (int) value;
                    return false;
                },
                referenceVariables, controlScope, overridingRecordIndexId);

            // Default values are skipped when the text is blank or whitespace.
            if (!string.IsNullOrWhiteSpace(control.DefaultValue))
                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.DefaultValue,
                    delegate(string name, object value)
                    {
                        var appliedValue = formControl.SetValue(value);

                        if (formControl is IMediaContainer)
                        {
                            if (appliedValue is List<MediaItem> mediaItems)
                                controlState.SetMediaItems(mediaItems);
                        }

                        // The message is suppressed so that applying a default is not reported as
                        // a user edit.
                        return _renderState.UpdateControlValue(name, formControl.ControlState.ControlScope,
                            appliedValue,
                            sendToMonitor: false);
                    },
                    referenceVariables,
                    ExpressionType.DefaultValue, controlScope, overridingRecordIndexId);

            if (!string.IsNullOrWhiteSpace(control.FlashMode) && formControl is IMediaContainer)
                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.FlashMode,
                    delegate (string name, object value)
                    {
                        if (formControl is IMediaContainer mediaContainer)
                        {
                            var appliedValue = AllowedFlashMode.UserChoice;
                            // The value must be a defined member of AllowedFlashMode, by name for
                            // a string. Anything not accepted below leaves UserChoice.
                            if (System.Enum.IsDefined(typeof(AllowedFlashMode), value))
                            {
                                if (value is string s && int.TryParse(s, out var intValue) &&
                                    System.Enum.IsDefined(typeof(AllowedFlashMode), intValue))
                                    appliedValue = (AllowedFlashMode) intValue;
                                else if (value is string enumValue && System.Enum.TryParse(enumValue, true, out AllowedFlashMode flashMode))
                                    appliedValue = flashMode;
                            }
                            mediaContainer.AllowedFlashMode = appliedValue;
                            mediaContainer.ControlState.AllowedFlashMode = appliedValue;
                        }
                        // Reports a change on every evaluation, whatever value was applied.
                        return true;
                    },
                    referenceVariables,
                    ExpressionType.Value, controlScope, overridingRecordIndexId);
            
            if (!string.IsNullOrWhiteSpace(control.Media?.TagFilter) && formControl is IMediaContainer)
                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.Media?.TagFilter,
                    delegate (string name, object value)
                    {
                        if (formControl is IMediaContainer mediaContainer)
                        {
                            var appliedValue = string.Empty;
                            if (value is string s)
                                appliedValue = s;
                            mediaContainer.TagFilter = appliedValue;
                        }
                        return true;
                    },
                    referenceVariables,
                    ExpressionType.Value, controlScope, overridingRecordIndexId);

            // Only the exact empty string skips registration. A null or whitespace formula is
            // still registered.
            if (control.IsVisible != string.Empty)
                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.IsVisible,
                    delegate(string name, object value)
                    {
                        if (value is bool boolValue)
                        {
                            formControl.IsVisible = boolValue;
                        }
                        else
                        {
                            var appliedValue = string.Empty;
                            if (value is string s)
                                appliedValue = s;

                            // A value that is neither a bool nor text reading "true" or "false"
                            // (any case) leaves the control visible.
                            if (bool.TryParse(appliedValue, out var booleanVisible))
                            {
                                formControl.IsVisible = booleanVisible;
                            }
                            else
                            {
                                formControl.IsVisible = true;
                            }
                        }

                        _renderState.UpdateControlVisibility(formControl.ControlState, formControl.IsVisible);

                        return false;
                    },
                    referenceVariables,
                    ExpressionType.Visibility, controlScope, overridingRecordIndexId);

            if (control.ValidExp != string.Empty)
            {
                controlState.HasValidation = true;
                controlState.IsValidationForced = control.ValidEnforce;
                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.ValidExp,
                    delegate(string name, object value)
                    {
                        // A null result counts as valid. A non-boolean result throws
                        // InvalidCastException, which Evaluate logs, leaving the previous
                        // validity.
                        var valid = (bool) (value ?? true);
                        formControl.ThemeController.IsValid = valid;
                        formControl.ControlState.IsValid = valid; // Also set It on controlstate
                        return false;
                    },
                    referenceVariables,
                    ExpressionType.Validation, controlScope, overridingRecordIndexId);
            }

#if LOGIN_BUTTON_OF_ANOTHER_APP_VERSION // XButtonMode has no Login and no Login() function is registered
            if (control.ControlType == XControlType.Button && control.ButtonMode == XButtonMode.Login &&
                control.LinkID != string.Empty)
            {
                var linkId = control.LinkID;

                // A LinkID starting with sendNotification is read as a JSON string list, and only
                // its first entry becomes the formula. An empty list throws
                // IndexOutOfRangeException.
                if (control.LinkID.StartsWith("sendNotification"))
                {
                    var userIds = JsonConvert.DeserializeObject<List<string>>(control.LinkID);
                    linkId = userIds[0];
                }

                RegisterExpression(formControl.ControlState.ControlId, control.Name, linkId,
                    delegate(string name, object value)
                    {
                        if (value is string s)
                            formControl.ControlState.ActionContext = s;
                        return false;
                    },
                    referenceVariables,
                    ExpressionType.LinkID, controlScope, overridingRecordIndexId);
            }
#endif
            
            if (control.ControlType == XControlType.Iframe && control.LinkID != string.Empty)
            {
                var linkId = control.LinkID;

                if (control.LinkID.StartsWith("sendNotification"))
                {
                    var userIds = JsonConvert.DeserializeObject<List<string>>(control.LinkID);
                    linkId = userIds[0];
                }

                RegisterExpression(formControl.ControlState.ControlId, control.Name, linkId,
                    delegate(string name, object value)
                    {

                        if (value is string s)
                        {
                            if (formControl is IFrameControl web)
                            {
                                // Only sources that start with the HTTP prefix, compared in lower
                                // case, are applied. Other strings leave the frame unchanged.
                                if (s.ToLowerInvariant().StartsWith(Constants.HttpStart))
                                    web.Source = s;
                            }
                        }
                        return false;
                    },
                    referenceVariables,
                    ExpressionType.LinkID, controlScope, overridingRecordIndexId);
            }

            if (control.Expression != string.Empty)
            {
                Func<string, object, bool> updateAction;
                if (formControl is IMediaContainer mediaContainer)
                {
                    updateAction = delegate(string name, object value)
                    {
                        var mediaItems = new List<MediaItem>();
                        if (value is List<MediaItem> list)
                            mediaItems = list;
                        else if (value is string itemId && MediaItemHelper.IsValidFile(itemId))
                            mediaItems = new List<MediaItem> {new MediaItem {FileId = itemId, Filename = itemId}};

                        // Items are added one after another, each blocking until it completes, so
                        // their order is kept.
                        foreach (var mediaItem in mediaItems)
                            mediaContainer.ItemsController.AddAsync(mediaItem, mediaContainer)
                                .Wait();

                        return true;
                    };
                }
                else
                {
                    updateAction = delegate(string name, object value)
                    {
                        object appliedValue;
                        try
                        {
                            // A value that cannot be converted is applied as null rather than
                            // aborting the update.
                            appliedValue = FormControlValueConverter.ConvertToDataTypeValue(control.DataType, value);
                        }
                        catch (Exception)
                        {
                            appliedValue = null;
                        }

                        if (control.ControlType == XControlType.LinkButton &&
                            formControl is ILinkButtonControl buttonLinkControl)
                        {
                            if (control.ButtonMode == XButtonMode.Action)
                            {
                                // Uses the raw value, not the converted one. A null value throws
                                // NullReferenceException here.
                                var recordIndexId = value.ToString();

                                buttonLinkControl.SendPushNotificationValue = recordIndexId;
                            }
                            else
                            {
                                // A numeric value also selects an option. A non-numeric value
                                // leaves Selector unchanged.
                                if (value != null && int.TryParse(value.ToString(), out var result))
                                    controlState.Selector = result;
                                formControl.SetValue(appliedValue);
                            }
                        }
                        else
                            formControl.SetValue(appliedValue);

                        return _renderState.UpdateControlValue(name, formControl.ControlState.ControlScope, appliedValue,
                            sendToMonitor: true);
                    };
                }

                RegisterExpression(formControl.ControlState.ControlId, control.Name, control.Expression,
                    updateAction,
                    referenceVariables,
                    ExpressionType.Value, controlScope, overridingRecordIndexId);
            }
        }

        public void RegisterAppearanceExpression(int participantId,
            string participantName,
            string expressionValue,
            Func<string, object, bool> delegateAction,
            IDictionary<string, IList<string>> referenceVariables,
            ControlScope controlScope,
            int? overridingRecordIndexId = null)
        {
            // Blank appearance formulas are not registered, so the property keeps its static
            // value.
            if (!string.IsNullOrWhiteSpace(expressionValue))
                RegisterExpression(participantId, participantName, expressionValue, delegateAction, referenceVariables,
                    ExpressionType.Appearance, controlScope, overridingRecordIndexId);
        }

        public void SetExternalValue(string variable, object value)
        {
            _expressionVariables[variable] = value;
        }
        public void SetScopedValue(ControlScope scope, string variable, object value)
        {
            // Created on first use, with case-insensitive keys to match the form-wide map.
            if (!_expressionVariablesByScope.ContainsKey(scope))
                _expressionVariablesByScope.Add(scope, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            _expressionVariablesByScope[scope][variable] = value;
        }

        public void Initialise(FormRenderState renderState, 
            IEnumerable<IControlValueChangedHandler> subscribers)
        {
            // Clearing before re-registration drops the previous form's formulas and values.
            // _parentScopeMap and scoped values are not cleared here.
            _dependentControlMap.Clear();
            _dataValueControlMap.Clear();
            _expressionVariables.Clear();
            _participantControls.Clear();
            
            // A new lazy context is created per form, so functions bind to this form's render
            // state and repositories.
            _expressionContext = new Lazy<Context>(() => CreateExpressionContext(), false);
            _renderState = renderState;
            _subscribers = subscribers;
            _formDataRepository = new CachingFormDataRepository(new FormDataRepository());
            _formVersionRepository = new CachingFormVersionRepository(new FormVersionRepository());


            // Seeded with their current types so that EvaluateBaseExpression can detect later
            // changes.
            _expressionVariables["AppQueue-PendingRequests"] = _outgoingDirectoryHelper.GetPending().Count;
            _expressionVariables["AppQueue-ConnectFailCount"] = AppSettings.ConnectFailCount;
            _expressionVariables["AppQueue-OutgoingDataSize"] = AppSettings.SystemOutgoingSize;
            _expressionVariables["AppQueue-TotalSentCount"] = AppSettings.SystemOutgoingTotalCount;
            _expressionVariables["AppQueue-TotalSentSize"] = AppSettings.SystemOutgoingTotalSize;

            // Unsubscribing first keeps a repeated Initialise from attaching a second handler.
            MessagingCenter.Unsubscribe<DataCollectorStateMessage>(this, MessageNames.DataCollectorStateMessage);
            MessagingCenter.Unsubscribe<DataTransferDetailsUpdatedMessage>(this, nameof(DataTransferDetailsUpdatedMessage));

            MessagingCenter.Subscribe<DataCollectorStateMessage>(this, MessageNames.DataCollectorStateMessage,
                delegate { ProcessEvaluationMessageVariables(); });

            MessagingCenter.Subscribe<DataTransferDetailsUpdatedMessage>(this,
                nameof(DataTransferDetailsUpdatedMessage),
                delegate { ProcessEvaluationMessageVariables(); });
        }

        public void OnControlValueChanged(ControlIdentifier controlIdentifier, string[] overridingRecordIndexIds = null)
        {
            // Only formulas keyed by the control's name are re-run.
            EvaluateDependentExpressions(controlIdentifier.ControlName, overridingRecordIndexIds);
        }

        public void OnLoaded()
        {
            // Eval all non default formulas to apply back to controls
            Evaluate(_dependentControlMap.Where(KeyMatchesVariables)
                .SelectMany(l => l.Value), null, true);

            // The second pass runs every distinct non-default formula except those that read a
            // data source, including empty-key ones. Participants from the first pass run again.
            Evaluate(_dependentControlMap
                .SelectMany(l => l.Value).Distinct()
                .Where(p => p.Expression?.ReferencedVariables.Any(v => v.StartsWith(Constants.ReferenceDatasourcePrefix)) != true), null, true);
        }

        private void ProcessEvaluationMessageVariables()
        {
            var changedVariables = new List<string>();

            // Evaluate the bases
            EvaluateBaseExpression("AppQueue-PendingRequests", _outgoingDirectoryHelper.GetPending().Count, changedVariables);
            EvaluateBaseExpression("AppQueue-ConnectFailCount", AppSettings.ConnectFailCount, changedVariables);
            EvaluateBaseExpression("AppQueue-OutgoingDataSize", AppSettings.SystemOutgoingSize, changedVariables);
            EvaluateBaseExpression("AppQueue-TotalSentCount", AppSettings.SystemOutgoingTotalCount, changedVariables);
            EvaluateBaseExpression("AppQueue-TotalSentSize", AppSettings.SystemOutgoingTotalSize, changedVariables);

            if (changedVariables.Any())
            {
                LogService.Debug("_ProcessEvaluationMessageVariables <-- Applying changes");
                // Posted to the main thread because the messages may arrive from a background
                // thread while dependants update controls.
                Device.BeginInvokeOnMainThread(() =>
                {
                    foreach (var variable in changedVariables)
                    {
                        EvaluateDependentExpressions(variable);
                    }
                });
            }
        }

        /// <summary>
        /// Only the message subscriptions are released. Maps and cached values remain until the
        /// next Initialise.
        /// </summary>
        public void Dispose()
        {
            MessagingCenter.Unsubscribe<DataCollectorStateMessage>(this, MessageNames.DataCollectorStateMessage);
            MessagingCenter.Unsubscribe<DataTransferDetailsUpdatedMessage>(this, nameof(DataTransferDetailsUpdatedMessage));
        }

        private bool KeyMatchesVariables(KeyValuePair<string, IList<ExpressionParticipant>> t)
        {
            // The lookup follows the case-insensitive comparer of _expressionVariables.
            return _expressionVariables.Keys.Contains(t.Key);
        }
    }
}
