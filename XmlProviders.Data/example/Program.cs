/*
 * Adds users to a named role in a roles file, creating the role if it is absent, then saves the
 * file and prints every role with its users. For each added user it then prints an XML-serialized
 * Profile that records the role, followed by the size its ProfileInfo reports. The arguments are
 * the file path, the role name and any number of user names.
 */
using System;
using System.Xml.Serialization;

namespace XmlProviders.Data.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            RoleCollection roles = RoleCollection.Load(args[0]);
            // Load returns null when the file's root is not a roles element, and an empty
            // collection when the file is missing.
            if (roles == null)
            {
                Console.WriteLine("{0} is not a roles file", args[0]);
                return 1;
            }

            Role role = roles.FindByName(args[1]);
            if (role == null)
            {
                role = new Role { Name = args[1] };
                roles.Add(role);
            }
            for (int i = 2; i < args.Length; i++)
            {
                role.Users.Add(args[i]);
            }
            roles.Save(args[0]);
            foreach (Role each in roles)
            {
                Console.WriteLine("{0}: {1}", each.Name, string.Join(", ", each.Users));
            }

            XmlSerializer serializer = new XmlSerializer(typeof(Profile));
            for (int i = 2; i < args.Length; i++)
            {
                Profile profile = new Profile { UserName = args[i], LastActivityDate = DateTime.Now, LastUpdatedDate = DateTime.Now };
                profile.Properties.Add(new ProfileProperty { Key = "role", Value = role.Name });
                serializer.Serialize(Console.Out, profile);
                Console.WriteLine();
                Console.WriteLine("size: {0}", profile.CreateProfileInfo().Size);
            }
            return 0;
        }
    }
}
