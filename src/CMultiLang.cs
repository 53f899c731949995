using System.Text;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Resources;

namespace ViCSiM
{
    /// <summary>
    /// Multilanguage support
    /// </summary>
    public class CMultiLang
    {
        #region Member variable

        // Resource manager
        private static ResourceManager m_ResourceManager;
        // Culture of the current resource
        private static CultureInfo m_ResourceCulture;
        #endregion

        public CMultiLang()
        { }

        /// <summary>
        /// Get a multilingual string
        /// </summary>
        /// <param name="s">APPKEY</param>
        /// <returns>Character translated into the specified language</returns>
        public static string GetCultureString(string s)
        {
            // Returns null when the key has no entry in the requested culture or any of its
            // fallbacks.
            return (ResourceManager.GetString(s, ResourceCulture));
        }

        /// <summary>
        /// Culture settings
        /// </summary>
        public static string CultureName;

        #region Method

        /// <summary>
        /// Set the current culture
        /// </summary>
        /// <param name="name">The current culture</param>
        public static void SetCurrentCulture(string name)
        {
            // Null or empty falls back to en-US, while an unknown culture name throws. Only the
            // calling thread is switched, and CurrentCulture also changes number and date
            // formatting and parsing on it.
            if (string.IsNullOrEmpty(name))
            {
                name = "en-US";
            }

            // Settings
            ResourceCulture = new CultureInfo(name);

            // Setting culture of the current thread to another culture
            Thread.CurrentThread.CurrentCulture = ResourceCulture;
            Thread.CurrentThread.CurrentUICulture = ResourceCulture;
        }
        #endregion

        #region Property

        /// <summary>
        /// Get property of the resource manager
        /// </summary>
        private static ResourceManager ResourceManager
        {
            get
            {
                if (m_ResourceManager == null)
                {
                    // Created on first use. Resources named "ViCSiM.AppMsgs" are looked up in this
                    // assembly and its satellite assemblies.
                    m_ResourceManager = new ResourceManager("ViCSiM.AppMsgs",
                        Assembly.GetExecutingAssembly());
                }
                return m_ResourceManager;
            }
        }

        private static CultureInfo ResourceCulture
        {
            get
            {
                // Until SetCurrentCulture runs, the UI culture of whichever thread reads this
                // first is captured and kept.
                if (m_ResourceCulture == null)
                {
                    m_ResourceCulture = Thread.CurrentThread.CurrentUICulture;
                }

                return m_ResourceCulture;
            }
            set
            {
                m_ResourceCulture = value;
            }
        }
        #endregion
    }
}
