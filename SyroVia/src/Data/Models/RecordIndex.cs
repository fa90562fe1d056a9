/*
 * Maps one row of a SQLite table for an indexed record. Each row has a local auto-incremented key,
 * optional server and temporary identifiers, organization links, personal and contact fields, a
 * loaded state and ninety-nine free-text custom columns. Two computed display values, FullName and
 * Initials, are built from the name fields and fall back to IdNumber. Both are marked Ignore, so
 * the SQLite mapper creates no column for them and they are worked out again on each read.
 */
using SQLite;
using System;
using System.Linq;

namespace SyroVia.Data.Models
{
    public class RecordIndex : EditableEntityBase
    {
        /// <summary>
        /// Kept public and parameterless so the SQLite mapper can create instances when it reads
        /// rows.
        /// </summary>
        public RecordIndex()
        {
        }

        /// <summary>
        /// SQLite assigns this key on insert, so it stays 0 on a new instance until that instance
        /// has been inserted.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int RecordIndexId { get; set; }
        /// <summary>
        /// Nullable, so a row can be stored locally without a server-side id.
        /// </summary>
        public int? ServerRecordIndexId { get; set; }
        /// <summary>
        /// An optional Guid identifier, stored apart from both integer ids.
        /// </summary>
        public Guid? TempRecordIndexId { get; set; }
        public Guid? OrganizationId { get; set; }
        /// <summary>
        /// An optional Guid kept beside OrganizationId, so a row can hold either organization
        /// identifier, both or neither.
        /// </summary>
        public Guid? OrganizationTempId { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is stored as 0 rather than NULL.
        /// </summary>
        public int RecordTypeId { get; set; } 
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string County { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string Email { get; set; }
        public string ExternalId { get; set; }
        public int? ExternalStatus { get; set; }
        public string FirstNames { get; set; }
        public string IdNumber { get; set; }
        public DateTime? LastAccessDate { get; set; }
        /// <summary>
        /// The enum value is what gets written to this column.
        /// </summary>
        public RecordLoadedState LoadedState { get; set; }
        public string MobilePhone { get; set; }
        public string Phone { get; set; }
        public string PostCode { get; set; }
        public string ProfileImageId { get; set; }
        public int? Status { get; set; }
        public string Surname { get; set; }
        public string TownCity { get; set; }
        /// <summary>
        /// Custom1 through Custom99 are each a separate nullable text column, so renaming, adding
        /// or removing one changes the table's columns.
        /// </summary>
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        public string Custom11 { get; set; }
        public string Custom12 { get; set; }
        public string Custom13 { get; set; }
        public string Custom14 { get; set; }
        public string Custom15 { get; set; }
        public string Custom16 { get; set; }
        public string Custom17 { get; set; }
        public string Custom18 { get; set; }
        public string Custom19 { get; set; }
        public string Custom20 { get; set; }
        public string Custom21 { get; set; }
        public string Custom22 { get; set; }
        public string Custom23 { get; set; }
        public string Custom24 { get; set; }
        public string Custom25 { get; set; }
        public string Custom26 { get; set; }
        public string Custom27 { get; set; }
        public string Custom28 { get; set; }
        public string Custom29 { get; set; }
        public string Custom30 { get; set; }
        public string Custom31 { get; set; }
        public string Custom32 { get; set; }
        public string Custom33 { get; set; }
        public string Custom34 { get; set; }
        public string Custom35 { get; set; }
        public string Custom36 { get; set; }
        public string Custom37 { get; set; }
        public string Custom38 { get; set; }
        public string Custom39 { get; set; }
        public string Custom40 { get; set; }
        public string Custom41 { get; set; }
        public string Custom42 { get; set; }
        public string Custom43 { get; set; }
        public string Custom44 { get; set; }
        public string Custom45 { get; set; }
        public string Custom46 { get; set; }
        public string Custom47 { get; set; }
        public string Custom48 { get; set; }
        public string Custom49 { get; set; }
        public string Custom50 { get; set; }
        public string Custom51 { get; set; }
        public string Custom52 { get; set; }
        public string Custom53 { get; set; }
        public string Custom54 { get; set; }
        public string Custom55 { get; set; }
        public string Custom56 { get; set; }
        public string Custom57 { get; set; }
        public string Custom58 { get; set; }
        public string Custom59 { get; set; }
        public string Custom60 { get; set; }
        public string Custom61 { get; set; }
        public string Custom62 { get; set; }
        public string Custom63 { get; set; }
        public string Custom64 { get; set; }
        public string Custom65 { get; set; }
        public string Custom66 { get; set; }
        public string Custom67 { get; set; }
        public string Custom68 { get; set; }
        public string Custom69 { get; set; }
        public string Custom70 { get; set; }
        public string Custom71 { get; set; }
        public string Custom72 { get; set; }
        public string Custom73 { get; set; }
        public string Custom74 { get; set; }
        public string Custom75 { get; set; }
        public string Custom76 { get; set; }
        public string Custom77 { get; set; }
        public string Custom78 { get; set; }
        public string Custom79 { get; set; }
        public string Custom80 { get; set; }
        public string Custom81 { get; set; }
        public string Custom82 { get; set; }
        public string Custom83 { get; set; }
        public string Custom84 { get; set; }
        public string Custom85 { get; set; }
        public string Custom86 { get; set; }
        public string Custom87 { get; set; }
        public string Custom88 { get; set; }
        public string Custom89 { get; set; }
        public string Custom90 { get; set; }
        public string Custom91 { get; set; }
        public string Custom92 { get; set; }
        public string Custom93 { get; set; }
        public string Custom94 { get; set; }
        public string Custom95 { get; set; }
        public string Custom96 { get; set; }
        public string Custom97 { get; set; }
        public string Custom98 { get; set; }
        public string Custom99 { get; set; }

        [Ignore]
        public string FullName
        {
            get
            {
                // IsNullOrWhiteSpace treats null, empty and whitespace-only values alike, so a
                // whitespace-only first name and surname still fall back to IdNumber.
                if (string.IsNullOrWhiteSpace(FirstNames)
                    && string.IsNullOrWhiteSpace(Surname))
                {
                    // This may itself be null when IdNumber is unset.
                    return IdNumber;
                }

                // A null part interpolates as empty text, so FirstNames "Ann" with a null Surname
                // gives "Ann " with a trailing space, and a null FirstNames with Surname "Lee"
                // gives " Lee".
                return $"{FirstNames} {Surname}";
            }
        }

        [Ignore]
        public string Initials
        {
            get
            {
                // The IdNumber check keeps a blank IdNumber out of this branch, so Length is never
                // read from null here.
                if (string.IsNullOrWhiteSpace(FirstNames)
                    && string.IsNullOrWhiteSpace(Surname) 
                    && !string.IsNullOrWhiteSpace(IdNumber))
                {
                    // Takes the last two characters, so "AB1234" has length 6, Skip(4) leaves
                    // "34", and the result is "34". For a one-character IdNumber, Skip(-1) skips
                    // nothing and the result is that single character.
                    return new string(IdNumber.Skip(IdNumber.Length - 2)
                        .Take(2)
                        .ToArray());
                }

                // The null-conditional operator makes a null name contribute nothing, so "Ann"
                // with a null Surname gives "A", and "Ann" with "Lee" gives "AL".
                return $"{FirstNames?.FirstOrDefault()}{Surname?.FirstOrDefault()}";
            }
        }
    }
}
