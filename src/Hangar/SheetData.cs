using System;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

/// <summary>
/// Reads a data sheet shipped beside the code in Data/: a JSON object of rows by their id.
/// </summary>
public static class SheetData
{
    public static Dictionary<int, T> Load<T>(string sheetName)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Data", sheetName + ".json");
        return JsonReader.Deserialize<Dictionary<int, T>>(File.ReadAllText(path));
    }
}
