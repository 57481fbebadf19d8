/*
 * Process-wide helper reached through SGSingleton. It bundles reflection lookups, file and
 * directory helpers, Unix time conversion, screen aspect classification, version encoding and
 * shared Json.NET settings. The constructor builds the two custom converters first, then three
 * settings objects that embed those same instances, and finally gives each converter its settings.
 * The directory helpers call back through Instance rather than this.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace RENNOTIA
{
    public class SGUtils : SGSingleton<SGUtils>
    {
        protected DateTime Epoch { get; private set; }

        public SGKeyObjectsConverter KeyObjectsConverter { get; private set; }

        public SGRecordConverter RecordsConverter { get; private set; }

        public JsonSerializerSettings DefaultSerializationSettings { get; private set; }
        public JsonSerializerSettings RecordConverterSerializationSettings { get; private set; }
        public JsonSerializerSettings KeyObjectsConverterSerializationSettings { get; private set; }
        
        protected SGUtils()
        {
            // Created with unspecified DateTimeKind. UnixTimeNow subtracts it from a UTC time, and
            // GetUnixDateTime adds seconds to it.
            Epoch = new DateTime(1970, 1, 1);

            KeyObjectsConverter = new SGKeyObjectsConverter();
            RecordsConverter = new SGRecordConverter();

            DefaultSerializationSettings = CreateDefaultJsonSettings();
            RecordConverterSerializationSettings = CreateRecordConverterJsonSettings();
            KeyObjectsConverterSerializationSettings = CreateKeyObjectsJsonSettings();

            // Each converter receives settings that list the other converter but not itself, while
            // the default settings list both.
            KeyObjectsConverter.Settings = KeyObjectsConverterSerializationSettings;
            RecordsConverter.Settings = RecordConverterSerializationSettings;
        }

        public void StopEditor()
        {
        
        }

        /// <summary>
        /// Lazy: assemblies and types are scanned only as the caller enumerates. Only types
        /// carrying at least one T are yielded, each with all its matching attributes. With
        /// inherit, attributes from base classes also count.
        /// </summary>
        public IEnumerable<KeyValuePair<Type, T[]>> EnumerateTypesWithAttribute<T>(bool inherit = true) where T : Attribute
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var pair in EnumerateTypesWithAttribute<T>(assembly, inherit))
                {
                    yield return pair;
                }
            }
        }

        public IEnumerable<KeyValuePair<Type, T[]>> EnumerateTypesWithAttribute<T>(Assembly assembly, bool inherit = true) where T : Attribute
        {
            foreach (Type type in assembly.GetTypes())
            {
                var attr = type.GetCustomAttributes(typeof(T), inherit) as T[];
                if(attr.Length > 0)
                {
                    yield return new KeyValuePair<Type, T[]>(type, attr);
                }
            }
        }

        public Type FindType(string typeName)
        {
            // Type.GetType resolves assembly-qualified names and types in the calling assembly or
            // core library. The loop then tries the plain full name against every loaded assembly,
            // and the first match wins.
            Type type = Type.GetType(typeName);
            if(type != null)
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if(type != null)
                {
                    return type;
                }
            }
            throw new TypeLoadException("Could not load type '" + typeName + "'.");
        }

        public string RelativePathTo(string path, string relativeTo)
        {
            // An extra literal segment and a trailing separator put the base one level below
            // relativeTo, and the result is measured from there. Example on Windows: path
            // C:\a\x.txt against C:\a\ uses base C:\a\hacked\. MakeRelativeUri gives ../x.txt, and
            // the replace below turns it into ..\x.txt.
            relativeTo = relativeTo + "hacked" + Path.DirectorySeparatorChar;
            Uri uri1 = new Uri(relativeTo);
            Uri uri2 = new Uri(path);
            Uri relativeUri = uri1.MakeRelativeUri(uri2);
            string relativePath = Uri.UnescapeDataString(relativeUri.ToString());
            relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            return relativePath;
        }

        public bool IsDirectoryEmpty(string path)
        {
            // Counts both files and subdirectories, so a folder holding only an empty subfolder is
            // not empty.
            return Directory.GetFileSystemEntries(path).Length == 0;
        }

        public void DeleteEmptyDirectoriesInPath(string file)
        {
            string currentDir = Path.GetDirectoryName(file);
            // Walks upward from the file's folder and deletes each empty folder, stopping at the
            // first one that still has entries. Deleting a folder can leave its parent empty,
            // which the next pass then removes.
            while (SGSingleton<SGUtils>.Instance.IsDirectoryEmpty(currentDir))
            {
                Directory.Delete(currentDir);
                currentDir = Directory.GetParent(currentDir).FullName;
            }
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return SGSingleton<SGUtils>.Instance.GetFiles(path, searchPattern, SearchOption.TopDirectoryOnly);
        }

        public string[] GetFiles(string path, string searchPattern, SearchOption option)
        {
            // Patterns are separated by '|', as in "*.png|*.jpg". An empty searchPattern splits
            // into one empty entry, so the "*" branch runs exactly once.
            string[] patterns = searchPattern.Split(new char[] { '|' });

            var files = new List<string>();

            foreach (string pattern in patterns)
            {
                string[] subFiles;
                if (string.IsNullOrEmpty(searchPattern))
                {
                    subFiles = Directory.GetFiles(path, "*", option);
                }
                else
                {
                    subFiles = Directory.GetFiles(path, pattern, option);
                }

                foreach (string subFile in subFiles)
                {
                    // Files matched by more than one pattern are kept once, in first-seen order.
                    // The linear Contains check makes this quadratic in the number of files.
                    if (!files.Contains(subFile))
                    {
                        files.Add(subFile);
                    }
                }
            }

            return files.ToArray();
        }

        protected JsonSerializerSettings CreateDefaultJsonSettings()
        {
            var defaultConverters = new JsonConverter[] { new VELRIVEXStringEnumConverter(), new SGPropertyChangedEventConverter(), KeyObjectsConverter, RecordsConverter };
            return CreateCustomJsonSettings(defaultConverters);
        }

        protected JsonSerializerSettings CreateRecordConverterJsonSettings()
        {
            var defaultConverters = new JsonConverter[] { new VELRIVEXStringEnumConverter(), new SGPropertyChangedEventConverter(), KeyObjectsConverter};
            return CreateCustomJsonSettings(defaultConverters);
        }

        protected JsonSerializerSettings CreateKeyObjectsJsonSettings()
        {
            var defaultConverters = new JsonConverter[] { new VELRIVEXStringEnumConverter(), new SGPropertyChangedEventConverter(), RecordsConverter };
            return CreateCustomJsonSettings(defaultConverters);
        }

        public JsonSerializerSettings CreateCustomJsonSettings(params JsonConverter[] converters)
        {
            // On write, default and null values are skipped, and no $type metadata or reference
            // ids are emitted. On read, unknown JSON members are ignored and non-public
            // parameterless constructors may be used.
            return new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.None,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                ReferenceResolver = null,
                PreserveReferencesHandling = PreserveReferencesHandling.None,
                ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                ContractResolver = new DefaultContractResolver(),
                Converters = converters
            };
        }

        public double UnixTimeNow(double secondsFromNow = 0)
        {
            // Example: secondsFromNow = 60 gives the Unix time one minute ahead, with the fraction
            // of a second kept in the double.
            return DateTime.UtcNow.AddSeconds(secondsFromNow).Subtract(Epoch).TotalSeconds;
        }

        public DateTime GetUnixDateTime(double secondSinceUnixEpoch, TimeZone zone = null)
        {
            DateTime dt = Epoch;
            dt = dt.AddSeconds(secondSinceUnixEpoch);

            if (zone != null)
            {
                // Without a zone, the result is the plain epoch offset with unspecified kind.
                dt = zone.ToLocalTime(dt);
            }

            return dt;
        }

        public SGAspectRatio CurrentAspectRatio
        {
            get
            {
                // The width-to-height ratio is rounded to two decimals before the thresholds are
                // checked. For example, 1920x1080 gives 1.78 (16:9), 1280x800 gives 1.6 (16:10),
                // 1024x768 gives 1.33 (4:3), and 1280x1024 gives 1.25 (5:4).
                float currentAspect = (float)(Mathf.Round((100f * Screen.width) / Screen.height) / 100f);

                if (currentAspect >= 1.69f)
                {
                    return SGAspectRatio.Aspect16by9;
                }
                else if (currentAspect >= 1.55f)
                {
                    return SGAspectRatio.Aspect16by10;
                }
                else if (currentAspect >= 1.42f)
                {
                    return SGAspectRatio.Aspect3by2;
                }
                else if (currentAspect >= 1.29f)
                {
                    return SGAspectRatio.Aspect4by3;
                }
                else
                {
                    return SGAspectRatio.Aspect5by4;
                }
            }
        }

        /// <summary>
        /// Encodes a dotted version string into a short integer version code used to create groups
        /// for patching and upgrading game files for deploying updates.
        /// 
        /// A two-part version uses 3 and 2 digits per part; any other version uses 2, 3 and 3 digits
        /// for its first three parts. Parts longer than their digit count are truncated.
        /// </summary>
        /// <returns>The short version code.</returns>
        /// <param name="sVersion">Version.</param>
        public int EncodeShortVersionCode(string sVersion)
        {
            var strings = sVersion.Split('.');
            var digits = strings.Length == 2 ? new[] {3, 2} : new[] {2, 3, 3};
            var result = 0;
            var mult = 1;

            var end = Math.Min(digits.Length, strings.Length);
            // Parts are read right to left, and each is shifted by the digit widths of the parts
            // after it. Example "1.2.3": 3×1, then 2×1000, then 1×1000000, giving 1002003. "12.34"
            // gives 34 + 12×100 = 1234. A lone part such as "5" gives 5, parts past the third are
            // ignored, and a non-numeric part makes int.Parse throw FormatException.
            for (var i=end-1; i>=0; i--)
            {
                var val = strings[i];
                // Truncation keeps the leading digits, so "1234" in a three-digit slot becomes
                // 123.
                val = val.Length > digits[i] ? val.Substring(0,digits[i]) : val;
                result += int.Parse(val) * mult;
                mult *= (int)Mathf.Pow(10, digits[i]);
            }

            return result;
        }
    }
}
