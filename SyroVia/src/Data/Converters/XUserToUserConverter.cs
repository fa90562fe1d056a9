/*
 * Builds a User model from a received XUser message, copying the name, contact and job fields
 * directly.
 */
using SyroVia.Common;
using SyroVia.Data.Models;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Converters
{
    internal class XUserToUserConverter : IProtobufToModelConverter<XUser, User>
    {
        public User Convert(XUser proto)
        {
            // The user ID is converted with ToGuid, while the record index uses FromProtobuf, the
            // same helper the media converter uses for its server ID.
            var user = new User
            {
                UserId = proto.UserID.ToGuid(),
                Surname = proto.Surname,
                FirstName = proto.FirstName,
                UserName = proto.UserName,
                MobilePhone = proto.MobilePhone,
                Email = proto.Email,
                JobTitle = proto.JobTitle,
                ShortDate = proto.ShortDate,
                ServerRecordIndexId = proto.RecordID.FromProtobuf()
            };

            return user;
        }
    }
}
