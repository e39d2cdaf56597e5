/*
 * Holds a list of roles and moves it to and from an XML file through the RoleCollectionSerializer.
 * Load checks the file against the Role.xsd schema embedded in the assembly while it deserializes.
 * Save writes indented UTF-8 with the role namespace as the default namespace. FindByName looks
 * roles up without regard to case.
 */
namespace XmlProviders.Data
{
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute("roles", Namespace="http://schemas.torvefen.com/Role.xsd")]
    public class RoleCollection : System.Collections.ObjectModel.Collection<Role>
    {
        /// <summary>
        /// Only Save takes this lock, so two saves on the same instance never write the file at
        /// once; Load and list edits don't take it.
        /// </summary>
        private object _lockObject = new object();

        public RoleCollection() { }
        internal RoleCollection(System.Collections.Generic.IList<Role> roles) : base(roles) { }

        public static RoleCollection Load(string fileName)
        {
            // A missing file is not an error here: it yields an empty collection, and a later Save
            // creates the file.
            if (System.IO.File.Exists(fileName))
            {
                RoleCollection roles = null;
                Microsoft.Xml.Serialization.GeneratedAssembly.RoleCollectionSerializer serializer = new Microsoft.Xml.Serialization.GeneratedAssembly.RoleCollectionSerializer();
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.ValidationType = System.Xml.ValidationType.Schema;
                using (System.IO.Stream schemaStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(RoleCollection), "Role.xsd"))
                using (System.Xml.XmlReader schemaReader = System.Xml.XmlReader.Create(schemaStream))
                {
                    // Add reads the whole schema into the set, so the resource stream can be
                    // closed before the data file is opened.
                    settings.Schemas.Add(null, schemaReader);
                }

                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileName, settings))
                {
                    // If the root element is not the one the serializer expects, roles stays null
                    // and Load returns null rather than an empty collection; content that breaks
                    // the schema raises a validation exception while it is read.
                    if (serializer.CanDeserialize(reader))
                    {
                        roles = (RoleCollection)serializer.Deserialize(reader);
                    }
                }

                return roles;
            }
            else
            {
                return new RoleCollection();
            }
        }

        public void Save(string fileName)
        {
            Microsoft.Xml.Serialization.GeneratedAssembly.RoleCollectionSerializer serializer = new Microsoft.Xml.Serialization.GeneratedAssembly.RoleCollectionSerializer();
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings { Encoding = System.Text.Encoding.UTF8, Indent = true, NewLineOnAttributes = true };
            System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
            // Mapping the empty prefix to the role namespace writes it as the default xmlns, so
            // the elements carry no prefix.
            ns.Add(string.Empty, "http://schemas.torvefen.com/Role.xsd");
            lock (_lockObject)
            {
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(fileName, settings))
                {
                    if (writer != null)
                    {
                        serializer.Serialize(writer, this, ns);
                    }
                }
            }
        }

        public Role FindByName(string name)
        {
            foreach (Role role in this)
            {
                // The comparison ignores case under the current culture, so "Admin" matches
                // "ADMIN". The first match in list order wins, and null comes back when no role
                // matches.
                if (string.Compare(role.Name, name, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    return role;
                }
            }
            return null;
        }
    }
}
