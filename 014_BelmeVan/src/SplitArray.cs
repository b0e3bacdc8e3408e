/*
 * Cuts an array into consecutive copied chunks of lengthToSplit elements, with a shorter final
 * chunk. For example, 10 elements split by 4 give chunks of 4, 4 and 2. An empty array yields an
 * empty list.
 */
using System;
using System.Collections.Generic;

namespace BelmeVan
{
    public static class SplitArray<T>
    {
        public static List<T[]> split (T[] arr, int lengthToSplit)
        {
            List<T[]> list = new List<T[]> ();
            int length = arr.Length;
            for (int i = 0; i < length; i += lengthToSplit)
            {
                if (length < i + lengthToSplit)
                {
                    // This shrinks only the final chunk. The loop then steps i to exactly length
                    // and stops.
                    lengthToSplit = length - i;
                }

                T[] t = new T[lengthToSplit];
                Array.Copy (arr, i, t, 0, lengthToSplit);
                list.Add (t);
            }

            return list;
        }
    }
}
