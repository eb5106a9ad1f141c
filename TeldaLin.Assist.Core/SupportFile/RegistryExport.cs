/*
 * Copies registry keys into a tree of serializable objects rooted at a node named "Computer".
 * AddKey places a live key at the path given by its full name, creating any missing nodes on the
 * way. It then copies the key's values as text and recurses into every subkey it can open. Name
 * matching is case-insensitive and values already present are skipped, so exporting overlapping
 * keys merges them instead of duplicating nodes or values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security;

namespace TeldaLin.Assist.Core.SupportFile
{
    /// <summary>
    /// Exported registry values for a given registry key.
    /// </summary>
    [Serializable()]
    public class RegistryValue
    {
        private RegistryValueKind type;
        private string name;
        private string data;

        public RegistryValue()
        {
            //Serialization requires a parameterless constructor
        }
        /// <summary>
        /// Data holds the value already converted to text by GetStringFromRegistryObject, and Type
        /// keeps the original registry kind alongside it.
        /// </summary>
        public RegistryValue(string valueName, RegistryValueKind valueKind, string valueData)
        {
            this.Name = valueName;
            this.Data = valueData;
            this.Type = valueKind;
        }

        public RegistryValueKind Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// Serializable container for registry keys.
    /// </summary>
    [Serializable()]
    public class SerialRegistryKey
    {
        private string name;
        /// <summary>
        /// Each node holds only its own name segment, not the full path; the full path is the chain
        /// of names down from the root.
        /// </summary>
        private List<SerialRegistryKey> subKeys = new List<SerialRegistryKey>();
        private List<RegistryValue> values = new List<RegistryValue>();

        public SerialRegistryKey()
        {
            //Serialization requires a parameterless constructor
        }

        public SerialRegistryKey(string name)
        {
            this.Name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<SerialRegistryKey> SubKeys
        {
            get { return subKeys; }
            set { subKeys = value; }
        }

        public List<RegistryValue> Value
        {
            get { return values; }
            set { values = value; }
        }
    }

    /// <summary>
    /// Serializable container for registry values.
    /// </summary>
    [Serializable()]
    public class RegistryExport
    {
        /// <summary>
        /// Exported keys sit beneath this node; for example, HKEY_LOCAL_MACHINE becomes a child of
        /// Computer.
        /// </summary>
        private SerialRegistryKey root = new SerialRegistryKey("Computer");

        public RegistryExport()
        {
            //Serialization requires a parameterless constructor
        }

        public SerialRegistryKey Root
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// The key passed in is not disposed here, while each subkey opened during the recursion is
        /// disposed after its own subtree has been exported. Recursion depth follows the depth of
        /// the registry tree.
        /// </summary>
        public void AddKey(RegistryKey keyToExport)
        {            
            SerialRegistryKey serializedKey = FindSerializedKey(keyToExport);
            if (serializedKey == null) return;

            AddValues(keyToExport, serializedKey);

            string[] subKeyNames = keyToExport.GetSubKeyNames();
            foreach (string subKeyName in subKeyNames)
            {
                // A subkey that is gone or may not be read is left out, and the export goes on.
                try
                {
                    using (RegistryKey subKey = keyToExport.OpenSubKey(subKeyName))
                    {
                        if (subKey != null)
                            AddKey(subKey);
                    }
                }
                catch (SecurityException)
                {
                }
            }
        }

        private SerialRegistryKey FindSerializedKey(RegistryKey keyToExport)
        {
            return FindSerializedKeyRec(root, keyToExport.Name);
        }

        /// <summary>
        /// Walks down one backslash segment per call, looking for a child of key whose name matches
        /// the first segment and creating that child if it is absent. For
        /// "HKEY_LOCAL_MACHINE\SOFTWARE\Foo", the first call finds or adds HKEY_LOCAL_MACHINE under
        /// the root with rest "SOFTWARE\Foo". The next call handles SOFTWARE, and the last returns
        /// Foo because rest is empty.
        /// </summary>
        private SerialRegistryKey FindSerializedKeyRec(SerialRegistryKey key, string keyName)
        {
            //key.Name should be equal to the first part of keyName
            string[] nameParts = keyName.Split('\\');
            string first = string.Empty;
            string rest = string.Empty;
            if (nameParts.Length >= 1) first = nameParts[0];
            if (nameParts.Length > 1) rest = keyName.Substring(first.Length + 1);
            
            //find a sub key with key name = first, i.e. first = HKLM in registry path HKLM\SYSTEM
            SerialRegistryKey subKey = null;
            foreach (SerialRegistryKey sectionKey in key.SubKeys)
            {
                if (string.Compare(sectionKey.Name, first, true) == 0)
                {
                    subKey = sectionKey;
                    break;
                }
            }
            if (subKey == null)
            {
                subKey = new SerialRegistryKey(first);
                key.SubKeys.Add(subKey);
            }

            if (string.IsNullOrEmpty(rest))
            {
                return subKey;
            }
            else 
            {
                return FindSerializedKeyRec(subKey, rest);
            }
        }

        /// <summary>
        /// Copies each value of the live key that the node does not already have, comparing names
        /// case-insensitively. A set default value appears with an empty name.
        /// </summary>
        private void AddValues(RegistryKey keyToExport, SerialRegistryKey serializedKey)
        {
            string[] valueNames = keyToExport.GetValueNames();
            foreach (string valueName in valueNames)
            {
                bool exists = false;
                foreach (RegistryValue value in serializedKey.Value)
                {
                    if (string.Compare(value.Name, valueName, true) == 0)
                    {
                        //value already exported
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    // DoNotExpandEnvironmentNames keeps expandable strings such as
                    // "%SystemRoot%\x" as stored. A value that reads back as null is skipped.
                    object valueData = keyToExport.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                    if (valueData != null)
                    {
                        RegistryValueKind valueKind = keyToExport.GetValueKind(valueName);
                        string s = GetStringFromRegistryObject(valueData, valueKind);
                        serializedKey.Value.Add(new RegistryValue(valueName, valueKind, s));
                    }
                }
            }
        }

        private string GetStringFromRegistryObject(object valueData, RegistryValueKind valueKind)
        {
            string s = string.Empty;
            
            // Multi-string parts are joined with CR, LF and a space, so {"a","b"} becomes "a\r\n
            // b". The separator is added only once s is non-empty, so leading empty parts leave no
            // separator. Binary data becomes space-separated lowercase hex, with {10, 255} giving
            // "0a ff". Other kinds use ToString, with numbers in decimal, cut at the first NUL
            // character if there is one.
            switch (valueKind)
            {
                case RegistryValueKind.MultiString:
                    string[] values = (string[])valueData;
                    foreach (string value in values)
                    {
                        if (s != string.Empty) s += "\r\n ";
                        s += value;
                    }
                    break;
                case RegistryValueKind.Binary:
                    //Conver to hex.
                    byte[] bytes = (byte[])valueData;
                    foreach (byte b in bytes)
                    {
                        if (s != string.Empty) s += " ";
                        s += b.ToString("x2");
                    }
                    break;
                default: 
                    s = valueData.ToString();
                    if (s.Contains("\0"))
                    {
                        s = s.Substring(0, s.IndexOf('\0'));
                    }
                    break;
            }
            return s;
        }
    }
}
