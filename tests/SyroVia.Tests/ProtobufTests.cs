/*
 * Checks the generated protobuf types in two ways. First, the four files' descriptors must build
 * with a parser for every message type. Second, sample messages of several kinds must come back
 * equal after a trip through the binary wire format and through protobuf JSON. The samples fill
 * nested messages, repeated fields, enums and 64-bit values, so each level is written and read
 * back.
 */
using Dalrinor.Protobuf;
using Google.Protobuf;
using Xunit;

namespace SyroVia.Tests
{
    public class ProtobufTests
    {
        [Fact]
        public void FileDescriptorsLoad()
        {
            foreach (var file in new[] { SharedReflection.Descriptor, XFormVersionReflection.Descriptor,
                XFormDataReflection.Descriptor, XInfrastructureReflection.Descriptor })
            {
                // Reading each Descriptor builds that file's descriptor, and Assert.All fails on
                // any message type left without a parser.
                Assert.All(file.MessageTypes, m => Assert.NotNull(m.Parser));
            }
        }

        [Fact]
        public void MessagesRoundTripThroughBinaryAndJson()
        {
            var resources = new XResources { LanguageID = "en", Name = "English" };
            resources.ResourceValues.Add(new XKeyValuePair { Key = "Save", Value = "Save record" });
            var version = new XFormVersion { FormVersionID = 3, FormID = "F1" };
            version.Resources.Add(resources);
            var infrastructure = new XInfrastructure { CurrentTransactionID = 42 };
            infrastructure.FormVersions.Add(version);
            infrastructure.Configurations.Add(new XConfiguration { Key = XKey.LocationPeriod, Value = "15" });
            infrastructure.Dictionaries.Add(new XDictionary { DictionaryID = 7, Name = "Consent", Value = "true", DataType = XDataType.Boolean });
            infrastructure.Handlers.Add(new XHandler { HandlerID = 1, Name = "Clinic", LastEditDate = 638000000000000000L });
            infrastructure.Locations.Add(new XLocation { LocationID = 2, Description = "North", IsActive = true });

            var media = new XMediaFile { MediaLibraryID = 5, FileType = XMediaType.ImageMedia, Tag = new XTag(), Metadata = new XMetadata() };
            media.Tag.Items.Add("wound");
            media.Metadata.Items.Add(new XMetadataItem { MetaSchemaItemID = "s1", Value = "left arm" });
            media.Metadata.Exif.Add(new XExifItem { Directory = "Exif IFD0", Name = "Make", Description = "Acme" });

            RoundTrip(infrastructure);
            RoundTrip(media);
            // Expiry is 1L << 40 = 1099511627776, beyond the int range, and protobuf JSON writes
            // 64-bit integers as quoted strings that the parser must read back.
            RoundTrip(new XCoupon { CouponID = 9, Token = "T", SingleUse = true, Expiry = 1L << 40 });
            RoundTrip(new XMetaSchemaItem { DataType = XMetaSchemaItemDataType.MsSelection });
        }

        private static void RoundTrip<T>(T message) where T : IMessage<T>, new()
        {
            // Descriptor.Parser is typed as the non-generic base. The cast gives a ParseFrom that
            // returns T, and it throws if the descriptor belongs to another type.
            var parser = (MessageParser<T>)message.Descriptor.Parser;
            // Generated messages compare field by field, so this passes only if every field
            // survived the encoding.
            Assert.Equal(message, parser.ParseFrom(message.ToByteArray()));
            var json = JsonFormatter.Default.Format(message);
            Assert.Equal(message, new JsonParser(JsonParser.Settings.Default).Parse<T>(json));
        }
    }
}
