/*
 * Stand-in for the script host's Script and ScriptSettings. The host (stubs/ScriptHost) raises Tick
 * once Interval ms of game time have passed since the last run. Wait does not sleep: it moves the
 * game clock on by ms and returns at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;

        public int Interval { get; set; }

        /// <summary>The game time at which the host next raises Tick.</summary>
        internal int NextTick;

        public static void Wait(int ms)
        {
            Game.Time += ms;
        }

        internal void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An INI file: [SECTION] lines, key = value lines and ; comments. Sections and keys ignore case.
    /// </summary>
    public class ScriptSettings
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A missing file gives empty settings; a file that can't be read throws.</summary>
        public static ScriptSettings Load(string filename)
        {
            ScriptSettings settings = new ScriptSettings();
            if (!File.Exists(filename))
                return settings;
            string section = "";
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (equals > 0)
                    settings.values[section + "]" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return settings;
        }

        /// <summary>
        /// The value converted with the invariant culture, or the default when the key is missing. A
        /// value that does not convert throws.
        /// </summary>
        public T GetValue<T>(string section, string name, T defaultvalue)
        {
            if (!values.TryGetValue(section + "]" + name, out string value))
                return defaultvalue;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
