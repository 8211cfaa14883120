// Stand-in for the Unity engine API: Resources.Load over JSON files in the output's Resources folder.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };

        // Reads Resources/<path>.json: one object whose properties are the asset's serialized field names.
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;

            var asset = (T)(object)ScriptableObject.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            using (var document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (var property in document.RootElement.EnumerateObject())
                {
                    var field = FindField(typeof(T), property.Name);
                    if (field == null) continue; // Unity's serializer skips data with no field, too
                    field.SetValue(asset, ReadValue(field.FieldType, property.Value));
                }
            }
            return asset;
        }

        private static FieldInfo FindField(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, flags);
                if (field != null) return field;
            }
            return null;
        }

        // A reference to another asset (a Sprite, a clip) becomes a blank placeholder carrying the given name.
        private static object ReadValue(Type type, JsonElement value)
        {
            if (!typeof(Object).IsAssignableFrom(type))
                return value.Deserialize(type, Options);
            if (value.ValueKind != JsonValueKind.String) return null;
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = value.GetString();
            return placeholder;
        }
    }
}
