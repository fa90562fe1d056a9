using System;
using SQLite;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// User activities while the app is running.
    /// </summary>
    class UserActivity
    {
        //Internals
        private UserActivityType _activitytype;
        /// <summary>
        /// All ids are nullable because an activity may concern only some of a control, form data,
        /// form or record.
        /// </summary>
        private int? _controlid;
        private int? _dataid;
        private Guid? _formid;
        private int? _recordindexid;
        /// <summary>
        /// Timestamp is meant as local time, so it is not directly comparable with the UTC ticks
        /// used for outgoing file names.
        /// </summary>
        private DateTime _timestamp;
        /// <summary>
        /// UserActivityId is auto-incremented by SQLite, so it is left at 0 before insert.
        /// </summary>
        private int _useractivityid;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserActivity()
        {
        }

        /// <summary>
        /// Activity type.
        /// </summary>
        public UserActivityType ActivityType
        {
            get { return _activitytype; }
            set { _activitytype = value; }
        }

        /// <summary>
        /// ControlId of associated activity.
        /// </summary>
        public int? ControlId
        {
            get { return _controlid; }
            set { _controlid = value; }
        }

        /// <summary>
        /// DataId of associated activity.
        /// </summary>
        public int? FormDataId
        {
            get { return _dataid; }
            set { _dataid = value; }
        }

        /// <summary>
        /// FormId of associated activity.
        /// </summary>
        public Guid? FormId
        {
            get { return _formid; }
            set { _formid = value; }
        }

        /// <summary>
        /// RecordIndexId of associated activity.
        /// </summary>
        public int? RecordIndexId
        {
            get { return _recordindexid; }
            set { _recordindexid = value; }
        }

        /// <summary>
        /// Timestamp in local time.
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// UserActivityId value. This is the Primary Key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int UserActivityId
        {
            get { return _useractivityid; }
            set { _useractivityid = value; }
        }

        /// <summary>
        /// Device and app version the activity was recorded on.
        /// </summary>
        public string DeviceId { get; set; }
        public string AppVersion { get; set; }
    }
}
