/*
 * Helpers for the building list: CompareBool orders true before false, and GetNextLevel adds one
 * but stops at 25 (24 gives 25, and 25 stays 25).
 */
using UnityEngine;



public static class BuildingListUtil
{
    public static int CompareBool(bool A, bool B)
    {
        if (A == B)
        {
            return 0;
        }
        else
        {
            if (A == true)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }


    public static int GetNextLevel(uint level)
    {
        return Mathf.Min((int)level + 1, 25);
    }

}
