/*
 * Records, at construction, the highest missing key along each registry path. On dispose it
 * deletes those trees, undoing keys that appeared in between.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Welvitor.Tests
{
    /// <summary>Deletes, when disposed, the keys along these paths that were not there when it was made.</summary>
    internal sealed class RegistryTraces : IDisposable
    {
        private readonly List<KeyValuePair<RegistryKey, string>> created = new List<KeyValuePair<RegistryKey, string>>();

        public RegistryTraces(RegistryKey root, params string[] paths)
        {
            foreach (string path in paths)
            {
                string[] parts = path.Split('\\');
                // Tries prefixes from shortest to longest. For "Software\WELVITOR\PRO" it checks
                // "Software", then "Software\WELVITOR", then the full path. The first missing
                // prefix is kept, since deleting it also removes everything below; if all exist,
                // nothing is kept.
                for (int i = 1; i <= parts.Length; i++)
                {
                    string key = string.Join("\\", parts, 0, i);
                    if (root.OpenSubKey(key) == null)
                    {
                        created.Add(new KeyValuePair<RegistryKey, string>(root, key));
                        break;
                    }
                }
            }
        }

        public void Dispose()
        {
            foreach (var key in created)
            {
                // Passing false means a key that is already gone throws no exception.
                key.Key.DeleteSubKeyTree(key.Value, false);
            }
        }
    }
}
