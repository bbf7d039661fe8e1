using System;
using System.Collections.Generic;
using System.IO;

namespace QuavoDex
{
    /// <summary>
    /// A plain configuration file: one "name value" a line, lines starting with # are comments.
    /// Lines that are not changed are written back as they were.
    /// </summary>
    public class AlbevelConfigFile
    {
        private readonly string path;
        private List<string> lines = new List<string>();

        public AlbevelConfigFile(string path)
        {
            this.path = path;
            reload();
        }

        /// <summary>
        /// Reads the file again; a missing file holds no values.
        /// </summary>
        public void reload()
        {
            lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        /// <summary>
        /// The value of the first line with that name, or null when there is none.
        /// </summary>
        public string getValue(string name)
        {
            int index = findLine(name);
            if (index < 0)
            {
                return null;
            }
            return lines[index].Trim().Substring(name.Length).Trim();
        }

        public void setValue(string name, string value)
        {
            int index = findLine(name);
            string line = name + " " + value;
            if (index < 0)
            {
                lines.Add(line);
            } else
            {
                lines[index] = line;
            }
        }

        public void save()
        {
            File.WriteAllLines(path, lines);
        }

        private int findLine(string name)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = line.Split(new char[] { ' ', '\t' }, 2);
                if (parts[0] == name)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
