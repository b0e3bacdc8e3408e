using System;
using Microsoft.FSharp.Core;

public static partial class colors
{
    /// <summary>A channel scaled by multiplier, kept within 0..255.</summary>
    internal static byte scale_channel(float multiplier, byte channel)
    {
        return clamp_channel(channel * (double)multiplier);
    }

    /// <summary>A channel shifted by add, kept within 0..255.</summary>
    internal static byte shift_channel(float add, byte channel)
    {
        return clamp_channel(channel + (double)add);
    }

    /// <summary>A channel value cut at 255, with the part above 255 (if any) returned beside it.</summary>
    internal static Tuple<double, FSharpOption<double>> cut_at_255(double v)
    {
        return v > 255.0 ? Tuple.Create(255.0, FSharpOption<double>.Some(v - 255.0)) : Tuple.Create(v, (FSharpOption<double>)null);
    }

    /// <summary>A channel value as a byte, cut at 255.</summary>
    internal static byte clamp_channel(double v)
    {
        return (byte)Math.Max(0.0, Math.Min(255.0, v));
    }
}
