/*
 * Walks an object's public instance fields by reflection. Save writes each field either as a
 * string value of a registry key or, recursively, as a sub-key; Read walks the same fields and
 * puts the stored values back. Save clears the whole key first, so what is stored reflects only
 * the last save. Read fills nested objects the fields already hold and creates new objects only as
 * list items.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Microsoft.Win32;

namespace Common.Misc
{
    /// <summary>
    /// Saves an object's public fields under a key of the current user's registry and reads them
    /// back. Numbers, bools, strings, colours and fonts are values of the key; other objects and
    /// lists are sub-keys, a list's entries numbered from 0. A value not stored leaves the field as
    /// it is.
    /// </summary>
    public static class Persist
    {
        public static void Save(object obj, string keyName)
        {
            // Deleting first stops a shorter list from keeping old numbered entries, which Read
            // would load because it counts sub-keys. Passing false means a missing key raises no
            // error.
            Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
            {
                Save(obj, key);
            }
        }

        public static void Read(object obj, string keyName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName))
            {
                if (key != null)
                {
                    Read(obj, key);
                }
            }
        }

        private static void Save(object obj, RegistryKey key)
        {
            // Only public instance fields are visited; properties are skipped.
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(obj);
                if (value == null)
                {
                    // A null field writes nothing, so Read later leaves that field at whatever it
                    // holds.
                    continue;
                }
                if (IsValue(field.FieldType))
                {
                    // Every stored value is a string, which is the only kind Read accepts back.
                    key.SetValue(field.Name, ToText(value));
                }
                else
                {
                    using (RegistryKey subKey = key.CreateSubKey(field.Name))
                    {
                        IList list = value as IList;
                        if (list == null)
                        {
                            Save(value, subKey);
                            continue;
                        }
                        for (int i = 0; i < list.Count; i++)
                        {
                            using (RegistryKey itemKey = subKey.CreateSubKey(i.ToString()))
                            {
                                // Each list entry gets its own sub-key, named by its index: 0, 1,
                                // 2 and so on.
                                Save(list[i], itemKey);
                            }
                        }
                    }
                }
            }
        }

        private static void Read(object obj, RegistryKey key)
        {
            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (IsValue(field.FieldType))
                {
                    // A value that is missing, or stored as a non-string registry kind, reads as
                    // null and leaves the field unchanged.
                    string text = key.GetValue(field.Name) as string;
                    if (text != null)
                    {
                        field.SetValue(obj, FromText(text, field.FieldType));
                    }
                    continue;
                }
                using (RegistryKey subKey = key.OpenSubKey(field.Name))
                {
                    object value = field.GetValue(obj);
                    // A nested object is only filled, never created, so a field that is null when
                    // Read starts stays null.
                    if (subKey == null || value == null)
                    {
                        continue;
                    }
                    IList list = value as IList;
                    if (list == null)
                    {
                        Read(value, subKey);
                        continue;
                    }
                    // The stored entries replace the list's own, in their stored order.
                    list.Clear();
                    // The item type is the field type's first generic argument, so a List<T> field
                    // gives T.
                    Type itemType = field.FieldType.GetGenericArguments()[0];
                    for (int i = 0; i < subKey.SubKeyCount; i++)
                    {
                        using (RegistryKey itemKey = subKey.OpenSubKey(i.ToString()))
                        {
                            // Passing true lets a non-public parameterless constructor be used.
                            object item = Activator.CreateInstance(itemType, true);
                            Read(item, itemKey);
                            list.Add(item);
                        }
                    }
                }
            }
        }

        private static bool IsValue(Type type)
        {
            // Primitives are bool, char and the built-in numeric types such as int and double;
            // every other type is saved as an object of its own.
            return type.IsPrimitive || type == typeof(string) || type == typeof(Color) || type == typeof(Font);
        }

        private static string ToText(object value)
        {
            if (value is Color)
            {
                return ((Color)value).Name;
            }
            if (value is Font)
            {
                return Util.FontToString((Font)value);
            }
            // Invariant culture keeps numbers the same on every machine: 0.5 is stored as "0.5"
            // even where the comma is the decimal mark.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(Color))
            {
                return Util.ToColor(text);
            }
            if (type == typeof(Font))
            {
                return Util.FontFromString(text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
