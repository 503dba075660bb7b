// Stand-in for I2 Localization: terms answer from a loaded language source, else the term itself.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        /// <summary>The loaded language source: term to translation (stand-in only).</summary>
        public static readonly Dictionary<string, string> Source = new Dictionary<string, string>();

        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            return Source.TryGetValue(Term, out string translation) ? translation : Term;
        }
    }
}
