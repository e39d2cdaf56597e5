/*
 * Names a role and its members, serialized as a "name" attribute plus one "user" element per
 * member.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace XmlProviders.Data
{
    [Serializable()]
    public class Role
    {
        private string _name;
        private List<string> _usernames;

        public Role()
        {
            _usernames = new List<string>();
        }

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name;}
            set { _name = value;}
        }

        [XmlElement("user")]
        public Collection<string> Users
        {
            get { return new Collection<string>(_usernames); }
        }
    }
}
