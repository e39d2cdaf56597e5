/*
 * Keeps profile properties in insertion order and finds them by key with a linear scan that
 * compares each item's Key using case-sensitive string Equals.
 */
namespace XmlProviders.Data
{
    [System.Serializable]
    public class ProfilePropertyCollection : System.Collections.ObjectModel.Collection<ProfileProperty>
    {
        public bool ContainsKey(string key)
        {
            foreach (ProfileProperty property in this)
            {
                if (property.Key.Equals(key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The getter returns the first item whose Key matches, or null when none does. The setter
        /// never adds an item: it copies only the Value of the supplied property into the first
        /// match, and it throws KeyNotFoundException when no key matches.
        /// </summary>
        public ProfileProperty this[string key]
        {
            get
            {
                foreach (ProfileProperty property in this)
                {
                    if (property.Key.Equals(key))
                    {
                        return property;
                    }
                }
                return null;
            }
            set
            {
                foreach (ProfileProperty property in this)
                {
                    if (property.Key.Equals(key))
                    {
                        property.Value = value.Value;
                        return;
                    }
                }
                throw new System.Collections.Generic.KeyNotFoundException();
            }
        }
    }
}
