using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class SGStringExtention
{
    public static string ASCIIClean(this String instance)
    {
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        var buffer = string.Empty;

        var index = 0;
        while (index < instance.Length)
        {
            // The escape is only recognised when all six characters fit in the string, so a
            // partial escape at the end is copied one character at a time.
            if (instance.Length > index + 5 && instance.Substring(index, 2).Equals(@"\u"))
            {
                if (instance.Substring(index + 2, 2).Equals(@"00"))
                {
                    var c1 = instance.ToCharArray()[index + 4];
                    var c2 = instance.ToCharArray()[index + 5];

                    // A digit outside 0-9, A-F or a-f adds nothing, so it counts as 0.
                    var c = 0;
                    if (c1 >= '0' && c1 <= '9')
                    {
                        c = c1 - '0';
                    }
                    else if (c1 >= 'A' && c1 <= 'F')
                    {
                        c = c1 - 'A' + 10;
                    }
                    else if (c1 >= 'a' && c1 <= 'f')
                    {
                        c = c1 - 'a' + 10;
                    }

                    c *= 16;

                    if (c2 >= '0' && c2 <= '9')
                    {
                        c += c2 - '0';
                    }
                    else if (c2 >= 'A' && c2 <= 'F')
                    {
                        c += c2 - 'A' + 10;
                    }
                    else if (c2 >= 'a' && c2 <= 'f')
                    {
                        c += c2 - 'a' + 10;
                    }

                    buffer += ((char)c).ToString();
                }

                // Six characters are consumed whether or not the escape was decoded.
                index += 6;
            }
            else
            {
                buffer += instance.Substring(index++, 1);
            }
        }

        return buffer;
    }

    /// <summary>
    /// Hashes the UTF-8 bytes with MD5 and returns lowercase hex digits. Each byte is padded to two
    /// digits, so 0x0A becomes 0a rather than a.
    /// </summary>
    public static string Md5Sum(this string instance)
    {
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        var bytes = (new UTF8Encoding()).GetBytes(instance);
        var hash = (new MD5CryptoServiceProvider()).ComputeHash(bytes);
        var calculated = string.Empty;

        for (var i = 0; i < hash.Length; i++)
        {
            calculated += Convert.ToString(hash[i], 16).PadLeft(2, '0');
        }

        // Sixteen bytes at two digits each already give 32 characters, so this padding leaves the
        // result unchanged.
        return calculated.PadLeft(32, '0');
    }

    public static string FromUnixPath(this string instance)
    {
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        // DirectorySeparatorChar is a backslash on Windows and a slash on Unix-like systems, where
        // this returns the input unchanged.
        return instance.Replace("/", Path.DirectorySeparatorChar + string.Empty);
    }

    public static string ToUnixPath(this string instance)
    {
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        return instance.Replace(Path.DirectorySeparatorChar, '/');
    }

    public static string ToSystemPath(this string instance)
    {
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        // Both separator styles are mapped, so a path mixing / and \ comes out with a single
        // separator style.
        instance = instance.Replace('/', Path.DirectorySeparatorChar);
        return instance.Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Turns an identifier into a spaced, capitalised label. An m_ or _ prefix is dropped, and each
    /// underscore, dot or space becomes a break before a capitalised letter. Example: first_name
    /// writes F then irst; the underscore sets both flags, so n is written as a space plus N,
    /// giving First Name.
    /// </summary>
    public static string NicifyVariableName(this string instance)
	{
        if (string.IsNullOrEmpty(instance))
        {
            return instance;
        }

        var buffer = new StringBuilder();

        if (instance.StartsWith("m_"))
        {
            instance = instance.Substring(2, instance.Length - 2);
        }
        else if (instance.StartsWith("_"))
        {
            instance = instance.Substring(1, instance.Length - 1);
        }

        // changeSpacing means a space is owed before the next written character. capitalizeNext
        // means that character must be uppercased. allowSpace means a character was written
        // uncapitalised, so a following uppercase letter starts a new word.
        var changeSpacing = false;
        var capitalizeNext = true;
        var allowSpace = false;
        foreach (var c in instance)
		{
			if (c == '_' || c == '.' || c == ' ')
			{
				capitalizeNext = true;
				changeSpacing = true;
				continue;
			}

			if (allowSpace && Char.IsUpper(c))
			{
				allowSpace = false;
				buffer.Append(" ");
				capitalizeNext = true;
				changeSpacing = true;
			}

			if (capitalizeNext)
			{
				if (changeSpacing) 
				{
					buffer.Append(" ");
					changeSpacing = false;
				}

				buffer.Append(Char.ToUpper(c));
				capitalizeNext = false;
			}
			else
			{
				buffer.Append(c);
				allowSpace = true;
			}
		}

        return buffer.ToString();
    }

    /// <summary>
    /// Maps each character of a string of 0s and 1s to a flag; e.g. 101 gives true, false, true.
    /// Null or empty input gives an empty array, and any other character throws ArgumentException.
    /// </summary>
    public static bool[] ToBitFlagArray(this string instance)
    {
        if (string.IsNullOrEmpty(instance)) {
            return new bool[0];
        }

        if (!Regex.IsMatch(instance, "^[01]+$"))
        {
            throw new ArgumentException("Invalid binary bit flag format found in \"" + instance + "\", must contain 0's and 1's only.");
        }

        var buffer = new bool[instance.Length];

        for (var i = 0; i < instance.Length; i++)
        {
            buffer[i] = (instance[i] == '1');
        }

        return buffer;
    }

    /// <summary>
    /// Replaces startDelimiter+key+endDelimeter tokens with map[key], working from the end of the
    /// string. Each pass takes the last end and start delimiters and replaces every copy of that
    /// token. For "{a} and {b}" with b mapped to 2, the first pass gives "{a} and 2", then {a} at
    /// index 0 is resolved. A missing key throws KeyNotFoundException naming it, and removeKeys
    /// deletes each used key from the caller's dictionary.
    /// </summary>
    public static string ReplaceKeys(this string instance, char startDelimiter, char endDelimeter, Dictionary<string, string> map, bool removeKeys = false)
    {
        var value  = instance;

        int startIndex;
        int endIndex;

        // The loop also ends after any pass whose start delimiter sat at index 0.
        do
        {
            endIndex   = value.LastIndexOf(endDelimeter);
            startIndex = value.LastIndexOf(startDelimiter);

            // If either delimiter is missing, or the last end delimiter precedes the last start
            // delimiter, the loop stops and the remaining tokens stay as they are.
            if (endIndex > -1 && startIndex > -1 && endIndex > startIndex)
            {
                var key = value.Substring(startIndex + 1, endIndex - startIndex - 1);

                try
                {
                    var localized = map[key];

                    value = value.Replace(startDelimiter + key + endDelimeter, localized);

                    if (removeKeys)
                    {
                        map.Remove(key);
                    }
                }
                catch (KeyNotFoundException exce)
                {
                    throw new KeyNotFoundException(string.Format("{0}\nKey: {1}", exce.Message, key), exce);
                }
            }
            else
            {
                break;
            }
        }
        while (startIndex > 0);

        return value;
    }

    /// <summary>
    /// Parses RRGGBB or RRGGBBAA hex after removing 0x and # wherever they appear. For example,
    /// #FF8000 gives r 255, g 128, b 0, a 255. Fewer than six characters, or characters that are
    /// not hex digits, make Substring or byte.Parse throw.
    /// </summary>
    public static Color ToColor(this string instance)
    {
        // remove any hex modifier (0x or #)
        instance = instance.Replace("0x", string.Empty);
        instance = instance.Replace("#", string.Empty);
        
        // assume there's no alpha
        byte a = 255;

        // parse actual color
        byte r = byte.Parse(instance.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(instance.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(instance.Substring(4, 2), NumberStyles.HexNumber);
        
        // is there an alpha ? overwrite !
        if (instance.Length == 8)
        {
            a = byte.Parse(instance.Substring(6, 2), NumberStyles.HexNumber);
        }
        
        // Color32 holds 0-255 bytes, and Unity converts it implicitly to the 0-1 float Color
        // returned here.
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// Keeps only ASCII digits, e.g. a1-b2 gives 12. Null input makes Regex.Replace throw.
    /// </summary>
    public static string CleanNonNumeric(this string instance)
    {
        return Regex.Replace(instance, @"[^0-9]", string.Empty);
    }
}
