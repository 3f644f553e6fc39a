// Stand-in for GettextResourceSet of the GNU gettext C# runtime (GNU.Gettext.dll), written from its
// callers: the message catalogues of LedshowYQ.Messages override ReadResources and PluralForms, fill
// Table with message id -> translation and set TableInitialized.
using System.Resources;

namespace GNU.Gettext
{
    /// <summary>
    /// One language's message catalogue. A subclass fills Table in ReadResources, on first lookup.
    /// </summary>
    public class GettextResourceSet : ResourceSet
    {
        // volatile: the catalogues test it outside their lock
        private volatile bool tableInitialized;

        /// <summary>
        /// True once ReadResources has filled Table.
        /// </summary>
        protected bool TableInitialized
        {
            get { return tableInitialized; }
            set { tableInitialized = value; }
        }

        /// <summary>
        /// The catalogue's gettext plural-forms header.
        /// </summary>
        public virtual string PluralForms
        {
            get { return null; }
        }

        /// <summary>
        /// The translation of msgid, or null when the catalogue has none. An empty translation is
        /// an untranslated entry, as in a gettext catalogue, and counts as none.
        /// </summary>
        public override string GetString(string msgid)
        {
            ReadResources();
            string translation = Table[msgid] as string;
            return string.IsNullOrEmpty(translation) ? null : translation;
        }
    }
}
