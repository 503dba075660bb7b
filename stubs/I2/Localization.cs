// Stand-in for I2 Localization: terms answer from a loaded language source, else the term itself.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        /// <summary>The language source, term to translation: the game's I2Languages source in Data/, loaded at first use
        /// as I2 loads its source from the game's resources (stand-in only).</summary>
        public static readonly Dictionary<string, string> Source = LoadSource(Path.Combine(AppContext.BaseDirectory, "Data", "I2Languages.json"));

        static Dictionary<string, string> LoadSource(string path)
        {
            return File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            return Source.TryGetValue(Term, out string translation) ? translation : Term;
        }
    }
}
