/*
 * Checks RoleCollection file persistence against a fresh temporary file that Dispose deletes after
 * each test. Roles and their users must survive a save and load in order, the saved root must be a
 * roles element in the default namespace with no prefix, and lookup by role name must ignore case.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace XmlProviders.Data.Tests
{
    public class RoleCollectionTests : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void SaveThenLoadKeepsRolesAndUsers()
        {
            var admins = new Role { Name = "Admins" };
            admins.Users.Add("alice");
            admins.Users.Add("bob");
            new RoleCollection { admins, new Role { Name = "Guests" } }.Save(_file);

            XElement root = XDocument.Load(_file).Root;
            Assert.Equal(XName.Get("roles", "http://schemas.torvefen.com/Role.xsd"), root.Name);
            Assert.Null(root.GetPrefixOfNamespace(root.Name.Namespace));
            RoleCollection roles = RoleCollection.Load(_file);
            Assert.Equal(new[] { "Admins", "Guests" }, roles.Select(r => r.Name));
            Assert.Equal(new[] { "alice", "bob" }, roles[0].Users);
            Assert.Empty(roles[1].Users);
        }

        [Fact]
        public void LoadGivesEmptyForMissingFileAndNullForOtherRoot()
        {
            // A readable file with a different root loads as null; once the file is deleted, Load
            // yields an empty collection instead of failing.
            File.WriteAllText(_file, "<profiles />");

            Assert.Null(RoleCollection.Load(_file));
            File.Delete(_file);
            Assert.Empty(RoleCollection.Load(_file));
        }

        [Fact]
        public void FindByNameIgnoresCase()
        {
            var roles = new RoleCollection { new Role { Name = "Admins" } };

            Assert.Same(roles[0], roles.FindByName("ADMINS"));
            Assert.Null(roles.FindByName("Guests"));
        }
    }
}
