// Easy Save 2 replacement: typed values kept in JSON save files under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

/// <summary>
/// Save/Load by identifier. "file.txt?tag=name" keeps the value under tag "name" in file "file.txt";
/// a plain identifier is its own tag in the default file. Each Save writes the file at once.
/// </summary>
public static class ES2
{
    const string DefaultFile = "ES2Default.txt";
    static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

    /// <summary>
    /// Values are stored as JSON text, unlike Easy Save 2, which writes its own binary format.
    /// </summary>
    public static void Save<T>(T value, string identifier) => Write(identifier, JsonSerializer.SerializeToNode(value, Options));
    public static void Save<T>(List<T> value, string identifier) => Write(identifier, JsonSerializer.SerializeToNode(value, Options));

    public static T Load<T>(string identifier) => Read(identifier).Deserialize<T>(Options);
    public static List<T> LoadList<T>(string identifier) => Read(identifier).Deserialize<List<T>>(Options);

    public static bool Exists(string identifier)
    {
        var (file, tag) = Parse(identifier);
        return ReadFile(file).ContainsKey(tag);
    }

    static (string file, string tag) Parse(string identifier)
    {
        int q = identifier.IndexOf("?tag=", StringComparison.Ordinal);
        if (q < 0) return (Path.Combine(Application.persistentDataPath, DefaultFile), identifier);
        string tag = identifier.Substring(q + 5);
        int amp = tag.IndexOf('&');
        // Parameters after the tag, such as encrypt and password, are dropped, so nothing is
        // encrypted, unlike Easy Save 2, which applies them.
        if (amp >= 0) tag = tag.Substring(0, amp);
        return (Path.Combine(Application.persistentDataPath, identifier.Substring(0, q)), tag);
    }

    static JsonObject ReadFile(string file) =>
        File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject ?? new JsonObject() : new JsonObject();

    static void Write(string identifier, JsonNode value)
    {
        var (file, tag) = Parse(identifier);
        var data = ReadFile(file);
        data[tag] = value;
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, data.ToJsonString(Options));
    }

    static JsonNode Read(string identifier)
    {
        var (file, tag) = Parse(identifier);
        if (!ReadFile(file).TryGetPropertyValue(tag, out var node))
            throw new Exception("ES2: there is no data with tag '" + tag + "' in " + file);
        return node;
    }
}
