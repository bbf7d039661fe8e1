using System.Windows.Forms;
using ehorus_uit.translations;

namespace ehorus_uit
{
    /// <summary>
    /// Looks strings up in the language that the configuration's "language" value names:
    /// Spanish for "es", English otherwise.
    /// </summary>
    class Translator
    {
        public string translate(string name)
        {
            if (GLOB.CONF.getValue("language") == "es")
            {
                return SpanishStrings.ResourceManager.GetString(name, SpanishStrings.Culture);
            }
            return EnglishStrings.ResourceManager.GetString(name, EnglishStrings.Culture);
        }

        public void translateItem(ref MenuItem item, string name)
        {
            item.Text = translate(name);
        }

        public void translateItem(ref NotifyIcon item, string name)
        {
            item.Text = translate(name);
        }
    }
}
