using System;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

/// <summary>
/// Reads a data sheet shipped beside the code in Data/: a JSON object of rows by their key.
/// </summary>
public static class SheetData
{
    public static Dictionary<TKey, TRow> Load<TKey, TRow>(string sheetName)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Data", sheetName + ".json");
        return JsonReader.Deserialize<Dictionary<TKey, TRow>>(File.ReadAllText(path));
    }
}
