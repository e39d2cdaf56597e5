// Stands in for the serializer that sgen generates from RoleCollection.
namespace Microsoft.Xml.Serialization.GeneratedAssembly
{
    public sealed class RoleCollectionSerializer : System.Xml.Serialization.XmlSerializer
    {
        public RoleCollectionSerializer() : base(typeof(XmlProviders.Data.RoleCollection)) { }
    }
}
