/*
 * Small replacement for the phone-contacts add-on. The phone is the host's: when the user selects a
 * contact by name there, the next Update of the collection holding that contact raises its Selected.
 */
using System.Collections.Generic;

namespace iFruitContacts
{
    public delegate void ContactSelectedEvent(iFruitContactCollection sender, iFruitContact selected);

    public class iFruitContact
    {
        internal readonly string Name;

        public iFruitContact(string name, int index)
        {
            Name = name;
        }

        public event ContactSelectedEvent Selected;

        internal void Select(iFruitContactCollection sender)
        {
            Selected?.Invoke(sender, this);
        }
    }

    public class iFruitContactCollection : List<iFruitContact>
    {
        /// <summary>The contact the user selected on the phone, until a collection holding it updates.</summary>
        internal static string Dialled;

        public void Update()
        {
            iFruitContact contact = Find(c => c.Name == Dialled);
            if (contact == null)
                return;
            Dialled = null;
            contact.Select(this);
        }
    }
}
