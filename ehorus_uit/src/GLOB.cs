/*
 * Holds the shared configuration file, ehorus_uit.conf beside the executable, and the translator
 * that reads its language value.
 */
using System;
using System.IO;
using QuavoDex;

namespace ehorus_uit
{
    /// <summary>
    /// Program-wide configuration and translator.
    /// </summary>
    static class GLOB
    {
        public static AlbevelConfigFile CONF =
            new AlbevelConfigFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ehorus_uit.conf"));
        public static Translator translator = new Translator();
    }
}
