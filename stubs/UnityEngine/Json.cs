// Stand-in for Unity's JsonUtility, not Unity itself: written from what the project's scripts
// call (FromJson, ToJson with pretty print), following Unity's field rules.
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        static readonly Type[] BuiltinStructs =
            { typeof(Vector2), typeof(Vector3), typeof(Quaternion), typeof(Color), typeof(Color32), typeof(Rect) };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var options = new JsonWriterOptions
            {
                Indented = prettyPrint,
                IndentSize = 4,
                NewLine = "\n",
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, options))
                WriteObject(writer, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            ArgumentNullException.ThrowIfNull(type);
            if (string.IsNullOrEmpty(json)) throw new ArgumentException("JSON parse error: The document is empty.");
            if (typeof(Object).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            using JsonDocument doc = Parse(json);
            object target = Create(type);
            ReadObject(doc.RootElement, target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            ArgumentNullException.ThrowIfNull(objectToOverwrite);
            if (string.IsNullOrEmpty(json)) return;
            using JsonDocument doc = Parse(json);
            ReadObject(doc.RootElement, objectToOverwrite);
        }

        static JsonDocument Parse(string json)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, new JsonDocumentOptions
                {
                    AllowTrailingCommas = true,
                    CommentHandling = JsonCommentHandling.Skip,
                });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            if (doc.RootElement.ValueKind != JsonValueKind.Object)
            {
                doc.Dispose();
                throw new ArgumentException("JSON must represent an object type.");
            }
            return doc;
        }

        // Fields Unity would serialize: base class fields first, leaving out the engine's own
        // classes (MonoBehaviour, Component, Object and the like).
        static List<FieldInfo> SerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t)) break;
                chain.Insert(0, t);
            }
            var fields = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!IsSupported(f.FieldType, true)) continue;
                    fields.Add(f);
                }
            return fields;
        }

        static bool IsSupported(Type t, bool allowCollection)
        {
            if (t == typeof(IntPtr) || t == typeof(UIntPtr)) return false;
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || IsComposite(t)) return true;
            if (!allowCollection) return false;
            Type element = ElementType(t);
            return element != null && IsSupported(element, false);
        }

        // A [Serializable] class or struct of the project's own, or one of Unity's value structs.
        static bool IsComposite(Type t)
        {
            if (Array.IndexOf(BuiltinStructs, t) >= 0) return true;
            if (t.IsPrimitive || t.IsEnum || t.IsAbstract || t.IsInterface || t.IsArray) return false;
            if (t.Namespace == "System" || (t.Namespace ?? "").StartsWith("System.", StringComparison.Ordinal)) return false;
            // A field whose type derives from UnityEngine.Object fails this test and is left out
            // of the JSON in this stub. Unity instead writes such a field as an object holding the
            // referenced object's instance ID.
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t);
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : null;
            return IsList(t) ? t.GetGenericArguments()[0] : null;
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            // The field list comes from the value's runtime type. So a subclass instance held in a
            // field declared as its base class writes the subclass's fields too. Unity writes such
            // a field by its declared type only.
            foreach (FieldInfo f in SerializedFields(obj.GetType()))
            {
                if (depth >= MaxDepth && IsComposite(ElementType(f.FieldType) ?? f.FieldType)) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
            }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, object value, Type type, int depth)
        {
            if (type == typeof(string)) { w.WriteStringValue((string)value ?? ""); return; }
            if (type == typeof(bool)) { w.WriteBooleanValue((bool)value); return; }
            if (type == typeof(float)) { WriteReal(w, ((float)value).ToString(CultureInfo.InvariantCulture)); return; }
            if (type == typeof(double)) { WriteReal(w, ((double)value).ToString(CultureInfo.InvariantCulture)); return; }
            if (type == typeof(ulong)) { w.WriteNumberValue((ulong)value); return; }
            if (type.IsEnum || type.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture)); return; }
            Type element = ElementType(type);
            if (element != null)
            {
                w.WriteStartArray();
                if (value != null)
                    foreach (object item in (IEnumerable)value)
                        WriteValue(w, item, element, depth);
                w.WriteEndArray();
                return;
            }
            WriteObject(w, value ?? Create(type), depth);
        }

        // Whole numbers keep a ".0" as Unity writes them; NaN and infinities go out as strings.
        static void WriteReal(Utf8JsonWriter w, string s)
        {
            if (!char.IsDigit(s[s.Length - 1])) { w.WriteStringValue(s); return; }
            if (!s.Contains('.') && !s.Contains('E')) s += ".0";
            w.WriteRawValue(s);
        }

        static void ReadObject(JsonElement json, object target)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (!json.TryGetProperty(f.Name, out JsonElement e)) continue;
                if (TryRead(e, f.FieldType, f.GetValue(target), out object value))
                    f.SetValue(target, value);
            }
        }

        // Reads one value; false leaves the field as it was (a value of the wrong kind).
        static bool TryRead(JsonElement e, Type type, object existing, out object value)
        {
            value = null;
            if (type == typeof(string))
            {
                switch (e.ValueKind)
                {
                    case JsonValueKind.String: value = e.GetString(); return true;
                    case JsonValueKind.Null: value = ""; return true;
                    case JsonValueKind.Number:
                    case JsonValueKind.True:
                    case JsonValueKind.False: value = e.GetRawText(); return true;
                    default: return false;
                }
            }
            if (type == typeof(bool))
            {
                if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False) { value = e.GetBoolean(); return true; }
                if (e.ValueKind == JsonValueKind.Number) { value = e.GetDouble() != 0; return true; }
                if (e.ValueKind == JsonValueKind.String && bool.TryParse(e.GetString(), out bool b)) { value = b; return true; }
                return false;
            }
            if (type.IsEnum && e.ValueKind == JsonValueKind.String)
            {
                if (!Enum.TryParse(type, e.GetString(), true, out object named)) return false;
                value = named;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum) return TryReadNumber(e, type, out value);

            Type element = ElementType(type);
            if (element != null)
            {
                var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (e.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement item in e.EnumerateArray())
                        items.Add(TryRead(item, element, null, out object v) ? v : Default(element));
                }
                else if (e.ValueKind != JsonValueKind.Null) return false;
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    items.CopyTo(array, 0);
                    value = array;
                }
                else value = items;
                return true;
            }

            if (e.ValueKind != JsonValueKind.Object && e.ValueKind != JsonValueKind.Null) return false;
            value = existing ?? Create(type);
            if (e.ValueKind == JsonValueKind.Object) ReadObject(e, value);
            return true;
        }

        static bool TryReadNumber(JsonElement e, Type type, out object value)
        {
            value = null;
            double d;
            long l;
            switch (e.ValueKind)
            {
                case JsonValueKind.Number:
                    d = e.GetDouble();
                    if (!e.TryGetInt64(out l)) l = (long)Math.Truncate(d);
                    break;
                case JsonValueKind.True: d = l = 1; break;
                case JsonValueKind.False: d = l = 0; break;
                case JsonValueKind.String:
                    if (!double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
                    l = (long)Math.Truncate(d);
                    break;
                default: return false;
            }
            if (type.IsEnum) { value = Enum.ToObject(type, l); return true; }
            unchecked
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Single: value = (float)d; return true;
                    case TypeCode.Double: value = d; return true;
                    case TypeCode.Int32: value = (int)l; return true;
                    case TypeCode.Int64: value = l; return true;
                    case TypeCode.Int16: value = (short)l; return true;
                    case TypeCode.Byte: value = (byte)l; return true;
                    case TypeCode.SByte: value = (sbyte)l; return true;
                    case TypeCode.UInt16: value = (ushort)l; return true;
                    case TypeCode.UInt32: value = (uint)l; return true;
                    case TypeCode.UInt64: value = e.ValueKind == JsonValueKind.Number && e.TryGetUInt64(out ulong u) ? u : (ulong)l; return true;
                    case TypeCode.Char: value = (char)l; return true;
                    default: return false;
                }
            }
        }

        static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

        // The parameterless constructor runs field initializers; a type without one is left blank.
        static object Create(Type t) =>
            t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
    }
}
