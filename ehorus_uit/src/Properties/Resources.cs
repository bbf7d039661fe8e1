/*
 * Loads the three tray icons once, when the class is first used, from this assembly's manifest
 * resources named by file. The tests compare them by reference.
 */
using System.Drawing;

namespace ehorus_uit.Properties
{
    /// <summary>
    /// The tray icons, embedded from src/resources.
    /// </summary>
    static class Resources
    {
        internal static readonly Icon ehorus_grey = load("ehorus_grey.ico");
        internal static readonly Icon ehorus_red = load("ehorus_red.ico");
        internal static readonly Icon ehorus_green = load("ehorus_green.ico");

        static Icon load(string name)
        {
            return new Icon(typeof(Resources).Assembly.GetManifestResourceStream(name));
        }
    }
}
