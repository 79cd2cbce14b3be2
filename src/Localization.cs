using System.Globalization;
using System.Resources;

namespace StudentLocalization
{
    /// <summary>
    /// Looks up translated texts in file-based resources ("baseName[.culture].resources") for
    /// the culture chosen, falling back to the neutral file and then to the caller's default.
    /// </summary>
    public class Localization
    {
        private ResourceManager resourceManager;

        /// <summary>
        /// Starts from the user's UI culture.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Opens the resource files named baseName in the given folder.
        /// </summary>
        /// <param name="baseName">File name without culture tag and extension</param>
        /// <param name="folder">Folder that holds the files</param>
        public void Init(string baseName, string folder)
        {
            resourceManager = ResourceManager.CreateFileBasedResourceManager(baseName, folder, null);
        }

        /// <summary>
        /// Culture tag, such as "de-DE", that the lookups use.
        /// </summary>
        public string Culture
        {
            set { culture = new CultureInfo(value); }
        }

        /// <summary>
        /// Returns the text for key in the current culture, or defaultText when no file holds it.
        /// </summary>
        public string GetString(string key, string defaultText)
        {
            string text = null;
            try
            {
                text = resourceManager.GetString(key, culture);
            }
            catch (MissingManifestResourceException) // No file for this culture nor a neutral one
            {
            }
            return text ?? defaultText;
        }
    }
}
