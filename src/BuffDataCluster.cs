using System.Collections.Generic;

/// <summary>
/// The buffs of one source, by path: an attribute, then the levels registered for it (troop
/// type, battle condition, resource, ...). A buff added with the wildcard, or with levels left
/// off, is added under every value registered at those levels, so a lookup names one full path.
/// Attributes with no registered levels are looked up by their name alone.
/// </summary>
public class BuffDataCluster
{
    private const char SEPARATOR = '/';

    private string mWildcard;
    private Dictionary<string, string[][]> mDependencies = new Dictionary<string, string[][]>();
    private Dictionary<string, double> mBuffs = new Dictionary<string, double>();

    public BuffDataCluster(string wildcard)
    {
        mWildcard = wildcard;
    }

    public void RegisterDependency(string attribute, string[][] levels)
    {
        mDependencies[attribute] = levels;
    }

    public void ClearDependencies()
    {
        mDependencies.Clear();
    }

    public void ClearBuffData()
    {
        mBuffs.Clear();
    }

    public void AppendBuff(double value, params string[] parts)
    {
        string[][] levels;
        if (!mDependencies.TryGetValue(parts[0], out levels))
        {
            Add(string.Join(SEPARATOR.ToString(), parts), value);
            return;
        }
        List<string> keys = new List<string> { parts[0] };
        for (int i = 0; i < levels.Length; i++)
        {
            string part = i + 1 < parts.Length ? parts[i + 1] : mWildcard;
            string[] values = part == mWildcard ? levels[i] : new string[] { part };
            List<string> next = new List<string>(keys.Count * values.Length);
            foreach (string key in keys)
            {
                foreach (string v in values)
                {
                    next.Add(key + SEPARATOR + v);
                }
            }
            keys = next;
        }
        foreach (string key in keys)
        {
            Add(key, value);
        }
    }

    /// <summary>
    /// The buff on one path (parts past the attribute's registered levels are not looked at); 0
    /// where none was added.
    /// </summary>
    public double GetBuff(params string[] parts)
    {
        string[][] levels;
        int length = parts.Length;
        if (mDependencies.TryGetValue(parts[0], out levels) && length > levels.Length + 1)
        {
            length = levels.Length + 1;
        }
        double value;
        return mBuffs.TryGetValue(string.Join(SEPARATOR.ToString(), parts, 0, length), out value) ? value : 0;
    }

    private void Add(string key, double value)
    {
        double current;
        mBuffs.TryGetValue(key, out current);
        mBuffs[key] = current + value;
    }
}
