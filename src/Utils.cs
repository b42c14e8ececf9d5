using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Helpers the whole game uses: checks, object trees, hashes, times, addresses and collections.
/// </summary>
public static partial class Utils
{
    /// <summary>
    /// A fixed-size cache that forgets the entry used longest ago when it is full. Fetch and Fill
    /// both count as a use.
    /// </summary>
    public class LatestifyCache<K, V>
    {
        private int mCapacity;
        private Dictionary<K, LinkedListNode<KeyValuePair<K, V>>> mNodes = new Dictionary<K, LinkedListNode<KeyValuePair<K, V>>>();
        private LinkedList<KeyValuePair<K, V>> mOrder = new LinkedList<KeyValuePair<K, V>>();

        public LatestifyCache(int capacity)
        {
            mCapacity = capacity;
        }

        /// <summary>
        /// The value of the key, or the default when it is not held.
        /// </summary>
        public V Fetch(K key)
        {
            LinkedListNode<KeyValuePair<K, V>> node;
            if (!mNodes.TryGetValue(key, out node))
            {
                return default(V);
            }
            mOrder.Remove(node);
            mOrder.AddFirst(node);
            return node.Value.Value;
        }

        public void Fill(K key, V value)
        {
            LinkedListNode<KeyValuePair<K, V>> node;
            if (mNodes.TryGetValue(key, out node))
            {
                mOrder.Remove(node);
            }
            else if (mNodes.Count >= mCapacity)
            {
                LinkedListNode<KeyValuePair<K, V>> oldest = mOrder.Last;
                mOrder.RemoveLast();
                mNodes.Remove(oldest.Value.Key);
            }
            node = new LinkedListNode<KeyValuePair<K, V>>(new KeyValuePair<K, V>(key, value));
            mOrder.AddFirst(node);
            mNodes[key] = node;
        }
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static ulong UnixTime
    {
        get { return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    /// <summary>
    /// A failed check is logged as an error with its stack; the game goes on.
    /// </summary>
    public static void Assert(bool condition, string message = "")
    {
        if (!condition)
        {
            DebugLogger.LogError("Assert failed: " + message + "\n" + Environment.StackTrace);
        }
    }

    /// <summary>
    /// Checks that the object is there; a bool is checked for being true.
    /// </summary>
    public static void AssertNotNull(object obj)
    {
        if (obj is bool)
        {
            Assert((bool)obj, "expected true");
            return;
        }
        Object unityObj = obj as Object;
        Assert(unityObj is null ? obj != null : unityObj != null, "expected not null");
    }

    /// <summary>
    /// Changes the object's state only when it differs; a missing object is ignored.
    /// </summary>
    public static void SetActive(GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// Puts child under parent. resetPosition zeroes its local position and rotation, resetScale
    /// sets its local scale to one; otherwise they are kept as they were.
    /// </summary>
    public static void AddChild(GameObject parent, GameObject child, bool resetPosition = false, bool resetScale = false)
    {
        child.transform.parent = parent.transform;
        if (resetPosition)
        {
            child.transform.localPosition = Vector3.zero;
            child.transform.localRotation = Quaternion.identity;
        }
        if (resetScale)
        {
            child.transform.localScale = Vector3.one;
        }
        child.layer = parent.layer;
    }

    /// <summary>
    /// AddChild that resets position and scale unless told otherwise.
    /// </summary>
    public static void AddChildAndReset(this GameObject parent, GameObject child, bool resetTransform = true, bool fitScale = true)
    {
        AddChild(parent, child, resetTransform, fitScale);
    }

    /// <summary>
    /// Puts child under parent keeping the local position, rotation and scale it had before.
    /// </summary>
    public static void AddChildAndKeepLocal(GameObject parent, GameObject child)
    {
        Vector3 position = child.transform.localPosition;
        Quaternion rotation = child.transform.localRotation;
        Vector3 scale = child.transform.localScale;
        AddChild(parent, child);
        child.transform.localPosition = position;
        child.transform.localRotation = rotation;
        child.transform.localScale = scale;
    }

    /// <summary>
    /// A copy of the template under parent at the given local position, shown.
    /// </summary>
    public static GameObject AddPrefab(GameObject template, GameObject parent, Vector3 localPosition, bool resetScale = true)
    {
        GameObject go = Object.Instantiate(template) as GameObject;
        AddChild(parent, go, true, resetScale);
        go.transform.localPosition = localPosition;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The first object of the name below root, searched depth first; null when none.
    /// </summary>
    public static GameObject FindChild(GameObject root, string name)
    {
        Transform parent = root.transform;
        for (int i = 0; i < parent.childCount; ++i)
        {
            GameObject child = parent.GetChild(i).gameObject;
            if (child.name == name)
            {
                return child;
            }
            GameObject found = FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static void DestroyAllChildren(this GameObject go)
    {
        Transform parent = go.transform;
        for (int i = parent.childCount - 1; i >= 0; --i)
        {
            GameObject child = parent.GetChild(i).gameObject;
            child.transform.parent = null;
            Object.Destroy(child);
        }
    }

    /// <summary>
    /// Shows or hides an effect object; showing starts it from its beginning again.
    /// </summary>
    public static void ShowEffect(GameObject effect, bool show = true)
    {
        if (effect == null)
        {
            return;
        }
        if (show && effect.activeSelf)
        {
            effect.SetActive(false);
        }
        effect.SetActive(show);
    }

    public static void UpdateRendersAlpha(SpriteRenderer[] renders, float alpha)
    {
        if (renders == null)
        {
            return;
        }
        foreach (SpriteRenderer render in renders)
        {
            Color color = render.color;
            color.a = alpha;
            render.color = color;
        }
    }

    public static AnimationClip GetAnimationClip(Animator animator, string clipName)
    {
        foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
        {
            if (clip.name == clipName)
            {
                return clip;
            }
        }
        return null;
    }

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 bytes of the text.
    /// </summary>
    public static string MD5(string text)
    {
        return MD5(Encoding.UTF8.GetBytes(text));
    }

    public static string MD5(byte[] bytes)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(bytes);
        StringBuilder builder = new StringBuilder(hash.Length * 2);
        foreach (byte b in hash)
        {
            builder.Append(b.ToString("x2"));
        }
        return builder.ToString();
    }

    public static string CombinePath(string path1, string path2)
    {
        return System.IO.Path.Combine(path1, path2);
    }

    /// <summary>
    /// A number with at most two decimals, e.g. 12.5 gives "12.5" and 1/3 gives "0.33".
    /// </summary>
    public static string ToFloatString(float value)
    {
        return Math.Round(value, 2).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Typed text as it is sent: without line breaks and the spaces around it.
    /// </summary>
    public static string FormatInputFinalString(string text)
    {
        return text.Replace("\r", string.Empty).Replace("\n", string.Empty).Trim();
    }

    /// <summary>
    /// Replaces \uXXXX escapes in the text by their characters.
    /// </summary>
    public static string GetStrFromUnicode(string text)
    {
        return System.Text.RegularExpressions.Regex.Unescape(text);
    }

    /// <summary>
    /// A typed address the way the network stack writes it, e.g. " 127.000.000.001 " gives
    /// "127.0.0.1"; text that is not an address (a host name) is only trimmed.
    /// </summary>
    public static string GetIpAddressStandardNotation(string ip)
    {
        string trimmed = ip.Trim();
        string[] parts = trimmed.Split('.');
        if (parts.Length == 4)
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; ++i)
            {
                if (!byte.TryParse(parts[i], out bytes[i]))
                {
                    return trimmed;
                }
            }
            return new IPAddress(bytes).ToString();
        }
        IPAddress address;
        return IPAddress.TryParse(trimmed, out address) ? address.ToString() : trimmed;
    }

    /// <summary>
    /// The address to connect to on this network: on an IPv6-only network (AppEnv.IsInIPV6) the
    /// host's IPv6 address in brackets, otherwise the address as given.
    /// </summary>
    public static string CompatibleIpAddress(string ip)
    {
        if (!AppEnv.IsInIPV6)
        {
            return ip;
        }
        try
        {
            foreach (IPAddress address in Dns.GetHostAddresses(ip))
            {
                if (address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    return "[" + address + "]";
                }
            }
        }
        catch (Exception e)
        {
            DebugLogger.LogException(e);
        }
        return ip;
    }

    /// <summary>
    /// Splits "host:port" (an IPv6 host may stand in brackets); port is 0 when the text has none.
    /// </summary>
    public static void HandleResponseAddressFormat(string address, out string ip, out int port)
    {
        port = 0;
        ip = address;
        int colon = address.LastIndexOf(':');
        if (colon < 0 || address.IndexOf(':') != colon && !address.StartsWith("["))
        {
            return;
        }
        if (int.TryParse(address.Substring(colon + 1), out port))
        {
            ip = address.Substring(0, colon).Trim('[', ']');
        }
        else
        {
            port = 0;
        }
    }

    /// <summary>
    /// Calls the static method of the name on the type with the arguments.
    /// </summary>
    public static object CallStaticFunc(Type type, string methodName, object[] args)
    {
        MethodInfo method = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
        return method.Invoke(null, args);
    }

    public static void Foreach<T>(IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items)
        {
            action(item);
        }
    }

    /// <summary>
    /// Removes the entries whose value matches.
    /// </summary>
    public static void RemoveAll<K, V>(Dictionary<K, V> dict, Predicate<V> match)
    {
        List<K> keys = new List<K>();
        foreach (var pair in dict)
        {
            if (match(pair.Value))
            {
                keys.Add(pair.Key);
            }
        }
        foreach (K key in keys)
        {
            dict.Remove(key);
        }
    }

    /// <summary>
    /// The items of a that b does not hold, in a's order.
    /// </summary>
    public static List<T> ComplementList<T>(List<T> a, List<T> b, Func<T, T, bool> equals)
    {
        List<T> result = new List<T>();
        foreach (T item in a)
        {
            if (!b.Exists(other => equals(item, other)))
            {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Sorts in place keeping the order of items that compare equal.
    /// </summary>
    public static void StableSort<T>(List<T> list, Comparison<T> comparison)
    {
        List<KeyValuePair<int, T>> indexed = new List<KeyValuePair<int, T>>(list.Count);
        for (int i = 0; i < list.Count; ++i)
        {
            indexed.Add(new KeyValuePair<int, T>(i, list[i]));
        }
        indexed.Sort((x, y) =>
        {
            int result = comparison(x.Value, y.Value);
            return result != 0 ? result : x.Key.CompareTo(y.Key);
        });
        for (int i = 0; i < list.Count; ++i)
        {
            list[i] = indexed[i].Value;
        }
    }

    public static readonly Color kGoldFrameColor = new Color(1f, 0.84f, 0f, 1f);

    /// <summary>
    /// The colour of a quality grade: 1 white, 2 green, 3 blue, 4 purple, 5 orange; white for any
    /// other grade.
    /// </summary>
    public static Color getQualityColor(int quality)
    {
        switch (quality)
        {
            case 2: return new Color(0.36f, 0.85f, 0.32f, 1f);
            case 3: return new Color(0.25f, 0.62f, 1f, 1f);
            case 4: return new Color(0.76f, 0.38f, 1f, 1f);
            case 5: return new Color(1f, 0.6f, 0.1f, 1f);
            default: return Color.white;
        }
    }

    /// <summary>
    /// The text colour prefix of a quality grade, e.g. "[5CD952]" for green.
    /// </summary>
    public static string GetQualityColorString(int quality)
    {
        return ToHtmlColor(getQualityColor(quality));
    }

    /// <summary>
    /// White when there is enough of an item, red when not.
    /// </summary>
    public static Color getItemCountColor(bool enough)
    {
        return enough ? Color.white : Color.red;
    }

    public static Color GetProgressGreenColor()
    {
        return new Color(0.3f, 0.85f, 0.2f, 1f);
    }

    public static Color GetProgressYellowColor()
    {
        return new Color(1f, 0.85f, 0.1f, 1f);
    }

    public static Color GetProgressRedColor()
    {
        return new Color(0.9f, 0.15f, 0.1f, 1f);
    }

    /// <summary>
    /// A colour from "RRGGBB" or "RRGGBBAA" hex (alpha one when left out); white for text that is
    /// not such hex.
    /// </summary>
    public static Color ParseColorStr(string hex)
    {
        uint value;
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out value))
        {
            return Color.white;
        }
        if (hex.Length == 6)
        {
            value = (value << 8) | 0xFF;
        }
        return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    /// <summary>
    /// The text colour prefix "[RRGGBB]" of the colour.
    /// </summary>
    public static string ToHtmlColor(Color color)
    {
        return "[" + Hex(color.r) + Hex(color.g) + Hex(color.b) + "]";
    }

    /// <summary>
    /// The text colour prefix "[RRGGBBAA]" of the colour, alpha included.
    /// </summary>
    public static string Color2NGUIPrefix(Color color)
    {
        return "[" + Hex(color.r) + Hex(color.g) + Hex(color.b) + Hex(color.a) + "]";
    }

    /// <summary>
    /// The text of the key in the base colour, with each replacement (name, text, colour) put in
    /// its own colour; "[-]" ends each colour.
    /// </summary>
    public static string DI18N_NGUIStringWithColors(string key, Color baseColor, params Tupple<string, string, Color>[] replaces)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        foreach (var replace in replaces)
        {
            dict[replace.Item1] = Color2NGUIPrefix(replace.Item3) + replace.Item2 + "[-]";
        }
        return Color2NGUIPrefix(baseColor) + DI18n.T(key, dict) + "[-]";
    }

    private static string Hex(float channel)
    {
        return Mathf.Clamp(Mathf.RoundToInt(channel * 255f), 0, 255).ToString("X2");
    }
}
