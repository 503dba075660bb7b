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
        /// as I2 loads its source from the game's resources.</summary>
        static readonly Dictionary<string, string> source = LoadSource(Path.Combine(AppContext.BaseDirectory, "Data", "I2Languages.json"));

        static Dictionary<string, string> LoadSource(string path)
        {
            return File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static string GetTranslation(string term, bool fixForRightToLeft, int maxLineLength, bool ignoreNumbers, bool applyParameters, GameObject parametersRoot, string language)
        {
            return source.TryGetValue(term, out string translation) ? translation : term;
        }
    }
}
