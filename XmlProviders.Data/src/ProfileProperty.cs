/*
 * Key/value pair held by a profile; XML serialization writes the key as a key attribute and the
 * value as the element's text.
 */
using System;
using System.Xml.Serialization;

namespace XmlProviders.Data
{
    [Serializable]
    public class ProfileProperty
    {
        private string _key;
        private string _value;

        [XmlAttribute("key")]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlText]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
