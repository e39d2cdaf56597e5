/*
 * Holds one user's profile as an XML-serializable record, with the scalar details as attributes
 * and each stored property as a repeated "property" element. CreateProfileInfo packs the record
 * into a System.Web.Profile.ProfileInfo and reports the property count as its size.
 */
using System;
using System.Web.Profile;
using System.Xml.Serialization;

namespace XmlProviders.Data
{
    [Serializable]
    public class Profile
    {
        private ProfilePropertyCollection _inner;

        private string _username;
        private bool _anonymous;
        private DateTime _lastActivity;
        private DateTime _lastUpdates;

        public Profile()
        {
            // Created here because Properties has no setter, so deserialization must add the
            // elements into this existing instance.
            _inner = new ProfilePropertyCollection();
        }

        [XmlAttribute("username")]
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        [XmlAttribute("anonymous")]
        public bool IsAnonymous
        {
            get { return _anonymous; }
            set { _anonymous = value; }
        }

        [XmlAttribute("lastActivity")]
        public DateTime LastActivityDate
        {
            get { return _lastActivity; }
            set { _lastActivity = value; }
        }

        [XmlAttribute("lastUpdated")]
        public DateTime LastUpdatedDate
        {
            get { return _lastUpdates; }
            set { _lastUpdates = value; }
        }

        [XmlElement("property")]
        public ProfilePropertyCollection Properties
        {
            get { return _inner; }
        }

        /// <summary>
        /// Not stored but computed from the property count, so three property elements give a Size
        /// of 3.
        /// </summary>
        [XmlIgnore()]
        public int Size
        {
            get { return _inner.Count; }
        }

        public ProfileInfo CreateProfileInfo()
        {
            return new ProfileInfo( _username, _anonymous, _lastActivity, _lastUpdates, Size ) ;
        }
    }
}
