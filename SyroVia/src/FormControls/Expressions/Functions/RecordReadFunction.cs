/*
 * Provides a record_read expression function that takes a record id and a field name, loads the
 * matching record through the repository and returns the value of the named field. Evaluate checks
 * and converts the id, then hands it with the field name to ReadRecord. ReadRecord blocks on the
 * asynchronous load and maps the lower-cased field name onto one record property through a switch.
 * An unusable id, a missing record or an unrecognised field name each yield null. Both arguments
 * are evaluated against Variables, which the caller assigns; the context argument is not read.
 */
using System.Threading.Tasks;
using Expressive.Expressions;
using Expressive.Functions;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class RecordReadFunction : IFunction
    {
        /// <summary>
        /// Source of records, supplied by the constructor and queried by server id on each
        /// ReadRecord call.
        /// </summary>
        private readonly IRecordIndexRepository _recordIndexRepository;

        public RecordReadFunction(IRecordIndexRepository recordIndexRepository)
        {
            _recordIndexRepository = recordIndexRepository;
        }

        /// <summary>
        /// Values that both arguments are evaluated against; Evaluate passes this to each
        /// argument's evaluation and ignores its context parameter.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> Variables { get; set; }

        /// <summary>
        /// Identifier that expressions use to call this function, as in record_read(id, 'surname').
        /// </summary>
        public string Name => "record_read";

        /// <summary>
        /// Returns the requested field value, or null when the first argument is null, empty, not
        /// an integer string or -1. The first argument is turned into text and parsed, so 42 or
        /// "42" both give id 42, while 42.5 becomes "42.5", fails int.TryParse and returns null.
        /// The second argument is evaluated only after the id is accepted, so two parameters are
        /// needed in that case.
        /// </summary>
        public object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            var param1 = parameters[0].Evaluate(this.Variables)?.ToString();

            if (!string.IsNullOrEmpty(param1))
            {
                if (int.TryParse(param1, out var recordId))
                {
                    // An id of -1 is treated as no record: null comes back without loading
                    // anything or evaluating the field name.
                    if (recordId != -1)
                    {
                        // A field name that evaluates to null is passed on as null, reaches the
                        // switch's default and yields null.
                        var param2 = parameters[1].Evaluate(Variables)?.ToString();

                        return ReadRecord(recordId, param2);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the record synchronously and returns the property chosen by fieldName; null when
        /// no record matches or the name is not recognised.
        /// </summary>
        private object ReadRecord(int recordId, string fieldName)
        {
            // Task.Run executes the asynchronous load on the thread pool and .Result blocks the
            // calling thread until it completes, so Evaluate can return a plain value; an
            // exception thrown by the load reaches the caller wrapped in an AggregateException.
            var record = Task.Run(async () => await _recordIndexRepository.LoadByServerIdAsync(recordId)).Result;

            // A missing record is logged with its id and gives null instead of an exception.
            if (record == null)
            {
                LogService.Error($"{recordId} Record Not Found!");

                return null;
            }

            // Lower-casing makes the match case-insensitive, so "Surname", "SURNAME" and "surname"
            // all return record.Surname.
            switch (fieldName?.ToLower())
            {
                // Recognised, but always answers null, the same result as an unknown name.
                case "doc":
                    return null;

                case "dob":
                    return record.DateOfBirth;

                case "editdate":
                    return record.LastEditDate;

                case "idx":
                    return record.TempRecordIndexId;

                case "recordtypeid":
                    return record.RecordTypeId;

                case "idnumber":
                    return record.IdNumber;

                case "status":
                    return record.Status;

                case "externalid":
                    return record.ExternalId;

                case "externalstatus":
                    return record.ExternalStatus;

                case "profileimageid":
                    return record.ProfileImageId;

                // Answers with the id that was looked up, not with a property read from the loaded
                // record.
                case "serverid":
                    return recordId;

                case "firstnames":
                    return record.FirstNames;

                case "surname":
                    return record.Surname;

                case "add1":
                    return record.Address1;

                case "add2":
                    return record.Address2;

                case "addcity":
                    return record.TownCity;

                case "addcounty":
                    return record.County;

                case "addpostcode":
                    return record.PostCode;

                case "reclasteditby":
                    return record.LastEditBy;

                case "mobile":
                    return record.MobilePhone;

                case "phone":
                    return record.Phone;

                case "email":
                    return record.Email;

                // field1 to field99 map one-to-one onto Custom1 to Custom99; for example "Field7"
                // lower-cases to "field7" and returns record.Custom7.
                case "field1":
                    return record.Custom1;

                case "field2":
                    return record.Custom2;

                case "field3":
                    return record.Custom3;

                case "field4":
                    return record.Custom4;

                case "field5":
                    return record.Custom5;

                case "field6":
                    return record.Custom6;

                case "field7":
                    return record.Custom7;

                case "field8":
                    return record.Custom8;

                case "field9":
                    return record.Custom9;

                case "field10":
                    return record.Custom10;

                case "field11":
                    return record.Custom11;

                case "field12":
                    return record.Custom12;

                case "field13":
                    return record.Custom13;

                case "field14":
                    return record.Custom14;

                case "field15":
                    return record.Custom15;

                case "field16":

                    return record.Custom16;

                case "field17":
                    return record.Custom17;

                case "field18":
                    return record.Custom18;

                case "field19":
                    return record.Custom19;

                case "field20":
                    return record.Custom20;

                case "field21":
                    return record.Custom21;

                case "field22":
                    return record.Custom22;

                case "field23":
                    return record.Custom23;

                case "field24":
                    return record.Custom24;

                case "field25":
                    return record.Custom25;

                case "field26":
                    return record.Custom26;

                case "field27":
                    return record.Custom27;

                case "field28":
                    return record.Custom28;

                case "field29":
                    return record.Custom29;

                case "field30":
                    return record.Custom30;

                case "field31":
                    return record.Custom31;

                case "field32":
                    return record.Custom32;

                case "field33":
                    return record.Custom33;

                case "field34":
                    return record.Custom34;

                case "field35":
                    return record.Custom35;

                case "field36":
                    return record.Custom36;

                case "field37":
                    return record.Custom37;

                case "field38":
                    return record.Custom38;

                case "field39":
                    return record.Custom39;

                case "field40":
                    return record.Custom40;

                case "field41":
                    return record.Custom41;

                case "field42":
                    return record.Custom42;

                case "field43":
                    return record.Custom43;

                case "field44":
                    return record.Custom44;

                case "field45":
                    return record.Custom45;

                case "field46":
                    return record.Custom46;

                case "field47":
                    return record.Custom47;

                case "field48":
                    return record.Custom48;

                case "field49":
                    return record.Custom49;

                case "field50":
                    return record.Custom50;

                case "field51":
                    return record.Custom51;

                case "field52":
                    return record.Custom52;

                case "field53":
                    return record.Custom53;

                case "field54":
                    return record.Custom54;

                case "field55":
                    return record.Custom55;

                case "field56":
                    return record.Custom56;

                case "field57":
                    return record.Custom57;

                case "field58":
                    return record.Custom58;

                case "field59":
                    return record.Custom59;

                case "field60":
                    return record.Custom60;

                case "field61":
                    return record.Custom61;

                case "field62":
                    return record.Custom62;

                case "field63":
                    return record.Custom63;

                case "field64":
                    return record.Custom64;

                case "field65":
                    return record.Custom65;

                case "field66":
                    return record.Custom66;

                case "field67":
                    return record.Custom67;

                case "field68":
                    return record.Custom68;

                case "field69":
                    return record.Custom69;

                case "field70":
                    return record.Custom70;

                case "field71":
                    return record.Custom71;

                case "field72":
                    return record.Custom72;

                case "field73":
                    return record.Custom73;

                case "field74":
                    return record.Custom74;

                case "field75":
                    return record.Custom75;

                case "field76":
                    return record.Custom76;

                case "field77":
                    return record.Custom77;

                case "field78":
                    return record.Custom78;

                case "field79":
                    return record.Custom79;

                case "field80":
                    return record.Custom80;

                case "field81":
                    return record.Custom81;

                case "field82":
                    return record.Custom82;

                case "field83":
                    return record.Custom83;

                case "field84":
                    return record.Custom84;

                case "field85":
                    return record.Custom85;

                case "field86":
                    return record.Custom86;

                case "field87":
                    return record.Custom87;

                case "field88":
                    return record.Custom88;

                case "field89":
                    return record.Custom89;

                case "field90":
                    return record.Custom90;

                case "field91":
                    return record.Custom91;

                case "field92":
                    return record.Custom92;

                case "field93":
                    return record.Custom93;

                case "field94":
                    return record.Custom94;

                case "field95":
                    return record.Custom95;

                case "field96":
                    return record.Custom96;

                case "field97":
                    return record.Custom97;

                case "field98":
                    return record.Custom98;

                case "field99":
                    return record.Custom99;

                // Any other name, including field0 or field100, lands here and returns null.
                default:
                    return null;
            }
        }

    }
}
