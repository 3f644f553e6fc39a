// Stand-in for GettextResourceManager of the GNU gettext C# runtime (GNU.Gettext.dll), written from
// its callers: GobalData makes one with no arguments, and the program translates every text through
// GetString, also through casts to ResourceManager and ComponentResourceManager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GNU.Gettext
{
    /// <summary>
    /// Translates message ids through the catalogue classes of the assembly "base name.Messages".
    /// The catalogue of a culture is the class "base name.base name_culture", with '_' for '-'
    /// (LedshowYQ.LedshowYQ_de for "de", LedshowYQ.LedshowYQ_it_CH for "it-CH"); the current UI
    /// culture is tried first, then its parents ("de-DE", then "de"). An id that no catalogue
    /// translates comes back unchanged.
    /// </summary>
    public class GettextResourceManager : ComponentResourceManager
    {
        // Neutral Chinese cultures whose catalogues carry the older culture names.
        private static readonly Dictionary<string, string> olderCultureNames = new Dictionary<string, string>
        {
            { "zh-Hans", "zh-CHS" },
            { "zh-Hant", "zh-CHT" },
        };

        private readonly string baseName;
        private readonly Assembly catalogueAssembly;
        // culture name -> its catalogue, or null when there is none
        private readonly Dictionary<string, GettextResourceSet> catalogues = new Dictionary<string, GettextResourceSet>();

        /// <summary>
        /// The base name is the name of the calling assembly (LedshowYQ for GobalData), and the
        /// catalogues are read from the assembly of that name with ".Messages" added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GettextResourceManager()
        {
            baseName = Assembly.GetCallingAssembly().GetName().Name;
            try
            {
                catalogueAssembly = Assembly.Load(baseName + ".Messages");
            }
            catch (FileNotFoundException)
            {
                // no catalogues: every id stays as it is
            }
        }

        /// <summary>
        /// The translation of msgid for the current UI culture, or msgid itself.
        /// </summary>
        public override string GetString(string msgid)
        {
            if (msgid == null)
            {
                return null;
            }
            for (CultureInfo culture = CultureInfo.CurrentUICulture; culture.Name.Length > 0; culture = culture.Parent)
            {
                GettextResourceSet catalogue = FindCatalogue(culture.Name);
                string translation = catalogue == null ? null : catalogue.GetString(msgid);
                if (translation != null)
                {
                    return translation;
                }
            }
            return msgid;
        }

        private GettextResourceSet FindCatalogue(string cultureName)
        {
            lock (catalogues)
            {
                GettextResourceSet catalogue;
                if (!catalogues.TryGetValue(cultureName, out catalogue))
                {
                    string catalogueCulture;
                    if (!olderCultureNames.TryGetValue(cultureName, out catalogueCulture))
                    {
                        catalogueCulture = cultureName;
                    }
                    Type type = catalogueAssembly == null ? null
                        : catalogueAssembly.GetType(baseName + "." + baseName + "_" + catalogueCulture.Replace('-', '_'));
                    catalogue = type == null ? null : (GettextResourceSet)Activator.CreateInstance(type);
                    catalogues.Add(cultureName, catalogue);
                }
                return catalogue;
            }
        }
    }
}
