/*
 * Checks that a Profile survives an XmlSerializer round trip with its user name, anonymous flag,
 * dates and properties intact, that each property serializes as a keyed element with text content,
 * and that CreateProfileInfo carries the user name and a size. It also pins the key lookup rules
 * of ProfilePropertyCollection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Profile;
using System.Xml.Serialization;
using Xunit;

namespace XmlProviders.Data.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void ProfileRoundTripsAndSummarizes()
        {
            var profile = new Profile { UserName = "alice", IsAnonymous = true, LastActivityDate = new DateTime(2020, 1, 2), LastUpdatedDate = new DateTime(2021, 3, 4) };
            profile.Properties.Add(new ProfileProperty { Key = "color", Value = "red" });
            profile.Properties.Add(new ProfileProperty { Key = "size", Value = "L" });
            var serializer = new XmlSerializer(typeof(Profile));
            var writer = new StringWriter();
            serializer.Serialize(writer, profile);

            Assert.Contains("<property key=\"color\">red</property>", writer.ToString());
            var read = (Profile)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal("alice", read.UserName);
            Assert.True(read.IsAnonymous);
            Assert.Equal(profile.LastActivityDate, read.LastActivityDate);
            Assert.Equal(profile.LastUpdatedDate, read.LastUpdatedDate);
            Assert.Equal("L", read.Properties["size"].Value);
            ProfileInfo info = read.CreateProfileInfo();
            Assert.Equal("alice", info.UserName);
            // The profile holds two properties here, and the expected size is 2.
            Assert.Equal(2, info.Size);
        }

        [Fact]
        public void PropertyKeysMatchCaseSensitively()
        {
            var color = new ProfileProperty { Key = "color", Value = "red" };
            var properties = new ProfilePropertyCollection { color };

            Assert.True(properties.ContainsKey("color"));
            Assert.False(properties.ContainsKey("Color"));
            Assert.Same(color, properties["color"]);
            Assert.Null(properties["Color"]);
            // Assigning through an existing key copies the value into the stored property instead
            // of replacing it, so the original object now reads the new value; assigning to an
            // unknown key throws instead of adding an entry.
            properties["color"] = new ProfileProperty { Value = "blue" };
            Assert.Equal("blue", color.Value);
            Assert.Throws<KeyNotFoundException>(() => properties["Color"] = new ProfileProperty());
        }
    }
}
