/// <summary>
/// Plain value groups with settable items, for dialog parameters and event payloads.
/// </summary>
public class Tupple<T1, T2>
{
    public T1 Item1;
    public T2 Item2;

    /// <summary>
    /// Leaves both items at their type defaults, for code that fills them afterwards.
    /// </summary>
    public Tupple()
    {
    }

    public Tupple(T1 item1, T2 item2)
    {
        Item1 = item1;
        Item2 = item2;
    }
}

/// <summary>
/// The three-item form; items stay public fields, so anyone holding the instance can change them in
/// place.
/// </summary>
public class Tupple<T1, T2, T3>
{
    public T1 Item1;
    public T2 Item2;
    public T3 Item3;

    public Tupple()
    {
    }

    public Tupple(T1 item1, T2 item2, T3 item3)
    {
        Item1 = item1;
        Item2 = item2;
        Item3 = item3;
    }
}

/// <summary>
/// The four-item form, with the same empty and full constructors.
/// </summary>
public class Tupple<T1, T2, T3, T4>
{
    public T1 Item1;
    public T2 Item2;
    public T3 Item3;
    public T4 Item4;

    public Tupple()
    {
    }

    public Tupple(T1 item1, T2 item2, T3 item3, T4 item4)
    {
        Item1 = item1;
        Item2 = item2;
        Item3 = item3;
        Item4 = item4;
    }
}
