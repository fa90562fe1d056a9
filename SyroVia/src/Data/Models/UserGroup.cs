using System;
using SQLite;
using Xamarin.Forms;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// User Group.
    /// </summary>
    class UserGroup
    {
        //Internals
        private int _usergroupid;
        /// <summary>
        /// Each row links one user to one group; nothing here prevents duplicate pairs.
        /// </summary>
        private Guid _userid;
        private int _groupid;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserGroup()
        {
        }

        /// <summary>
        /// UserGroupId for the Primary Key.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int UserGroupId
        {
            get { return _usergroupid; }
            set { _usergroupid = value; }
        }

        /// <summary>
        /// UserId in the right-side of the ManyToManyTypeDependency
        /// </summary>
        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// GroupId in the left-side of the ManyToManyTypeDependency
        /// </summary>
        public int GroupId
        {
            get { return _groupid; }
            set { _groupid = value; }
        }
    }
}
