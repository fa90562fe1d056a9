using Newtonsoft.Json;
using SQLite;
using System;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// User information.
    /// </summary>
    public class User
    {
        //Internals
        private Guid _userid;
        /// <summary>
        /// None of the profile strings are validated here; any of them may be null.
        /// </summary>
        private string _surname;
        private string _firstname;
        private string _username;
        private string _mobilephone;
        private string _jobtitle;
        private string _email;
        private string _shortdate;
        /// <summary>
        /// ServerRecordIndexId is null until one has been received.
        /// </summary>
        private int? _serverrecordindexid;

        /// <summary>
        /// Constructor.
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// UserId provided by the server.
        /// </summary>
        [PrimaryKey]
        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// User's surname (last name).
        /// </summary>
        public string Surname
        {
            get { return _surname; }
            set { _surname = value; }
        }

        /// <summary>
        /// User's firstname.
        /// </summary>
        public string FirstName
        {
            get { return _firstname; }
            set { _firstname = value; }
        }

        /// <summary>
        /// User's login name.
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// User's phone number.
        /// </summary>
        public string MobilePhone
        {
            get { return _mobilephone; }
            set { _mobilephone = value; }
        }

        /// <summary>
        /// User's job title.
        /// </summary>
        public string JobTitle
        {
            get { return _jobtitle; }
            set { _jobtitle = value; }
        }

        /// <summary>
        /// User's email address.
        /// </summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Short Date format.
        /// </summary>
        public string ShortDate
        {
            get { return _shortdate; }
            set { _shortdate = value; }
        }

        /// <summary>
        /// ServerRecordIndexId for next update.
        /// </summary>
        public int? ServerRecordIndexId
        {
            get { return _serverrecordindexid; }
            set { _serverrecordindexid = value; }
        }
    }
}
