/*
 * Colour helpers on WPF Color values: per-channel brightness scaling and shifting, rescaling
 * channels to a target sum, and grey picks that contrast with a colour's channel average. It also
 * defines desat_type, a two-case union carrying a double, with its equality, hashing and ordering.
 * The brightness methods hand per-channel arithmetic to scale_channel, shift_channel, cut_at_255
 * and clamp_channel, then rebuild the colour with the input's alpha. The union's CompareTo
 * overloads route to the static CompareDesatTypes and CompareDesatTypesWithComparer at the end,
 * which order by Tag first and then by the carried value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Windows;
using System.Windows.Media;
using System.IO.Compression;
using Db;
using App.Configuration;

public static partial class colors
{
    /// <summary>
    /// Scales each RGB channel through scale_channel with the same multiplier. Alpha is carried over
    /// unchanged.
    /// </summary>
    public static System.Windows.Media.Color color_modify_brightness(System.Windows.Media.Color color_main, float multiplier)
    {
        byte r = scale_channel(multiplier, color_main.R);
        byte g = scale_channel(multiplier, color_main.G);
        byte b = scale_channel(multiplier, color_main.B);

        return System.Windows.Media.Color.FromArgb(color_main.A, r, g, b);
    }

    /// <summary>
    /// Shifts each RGB channel through shift_channel with the same add. Alpha is carried over unchanged.
    /// </summary>
    public static System.Windows.Media.Color color_modify_brightness_add(System.Windows.Media.Color color_main, float add)
    {
        byte r = shift_channel(add, color_main.R);
        byte g = shift_channel(add, color_main.G);
        byte b = shift_channel(add, color_main.B);

        return System.Windows.Media.Color.FromArgb(color_main.A, r, g, b);
    }

    /// <summary>
    /// Rescales the colour so that R + G + B equals brig while the channel ratios stay the same,
    /// then spreads a remainder reported for a single channel onto the other two. Traced: c = (100,
    /// 50, 50) with brig = 300 gives strg = 300 / (1 + 0.5 + 0.5) = 150, gr2 = 75 and bl2 = 75,
    /// which sum to 300. Alpha is taken from c.
    /// </summary>
    public static System.Windows.Media.Color color_set_brightness(double brig, System.Windows.Media.Color c)
    {
        // Each channel is floored at 1 so the divisions by rr below never divide by zero; a
        // channel of 0 is treated as 1, so black (0, 0, 0) is split evenly into thirds of brig.
        double bl = Math.Max(1.0, Convert.ToDouble(c.B));
        double gr = Math.Max(1.0, Convert.ToDouble(c.G));
        double rr = Math.Max(1.0, Convert.ToDouble(c.R));
        // strg is the new red value, brig * rr / (rr + gr + bl) rearranged; gr2 and bl2 scale
        // green and blue by the same factor strg / rr.
        double strg = brig / (1 + gr / rr + bl / rr);

        double gr2 = gr * strg / rr;
        double bl2 = bl * strg / rr;

        // cut_at_255 returns a pair: Item1 is the value used for the channel, and Item2 is an F#
        // option that is null (None) or holds an amount the code below spreads onto the other
        // channels. The branches test only whether each option is null.
        Tuple<double, FSharpOption<double>> rm = cut_at_255(strg);
        FSharpOption<double> rrest = rm.Item2;

        Tuple<double, FSharpOption<double>> gm = cut_at_255(gr2);
        FSharpOption<double> grest = gm.Item2;

        Tuple<double, FSharpOption<double>> bm = cut_at_255(bl2);
        FSharpOption<double> brest = bm.Item2;

        // When exactly one channel reports a remainder, half of it goes to each of the other two
        // channels through clamp_channel. The reporting channel keeps its Item1, cast to byte.
        if (rrest != null) 
        {
            double rest = rrest.Value;
            // If green or blue also reports a remainder, this branch does not return and control
            // reaches the throw at the end.
            if (grest == null && brest == null) 
            {
                double restByEach = rest * 0.5;
                byte gr1 = clamp_channel(gm.Item1 + restByEach);
                byte bl1 = clamp_channel(bm.Item1 + restByEach);
                return System.Windows.Media.Color.FromArgb(c.A, (byte)rm.Item1, gr1, bl1);
            }
        }
        else if (grest != null) 
        {
            // Reached only when red has no remainder; green's remainder is split over red and blue
            // unless blue also has one.
            double rest = grest.Value;
            if (brest == null) 
            {
                double restByEach = rest * 0.5;
                byte rr1 = clamp_channel(rm.Item1 + restByEach);
                byte bl1 = clamp_channel(bm.Item1 + restByEach);
                return System.Windows.Media.Color.FromArgb(c.A, rr1, (byte)gm.Item1, bl1);
            }
        }
        else if (brest != null) 
        {
            // Reached only when neither red nor green has a remainder, so blue's remainder is
            // always split over red and green.
            double rest = brest.Value;

            double restByEach = rest * 0.5;
            byte rr1 = clamp_channel(rm.Item1 + restByEach);
            byte gr1 = clamp_channel(gm.Item1 + restByEach);
            return System.Windows.Media.Color.FromArgb(c.A, rr1, gr1, (byte)bm.Item1);
        }
        else 
        {
            // No channel reports a remainder: each Item1 is cast straight to byte, dropping any
            // fraction.
            return System.Windows.Media.Color.FromArgb(c.A, (byte)rm.Item1, (byte)gm.Item1, (byte)bm.Item1);
        }

        // Reached only when two or more channels report a remainder, since every branch above
        // returns only when the other remainders are absent.
        throw new Exception("xè12");
    }

    /// <summary>
    /// Greys the colour to its channel average and inverts it. The result is always opaque because
    /// FromRgb sets alpha to 255, whatever col.A was. Example: (200, 100, 30) averages to 110,
    /// giving grey 145.
    /// </summary>
    public static System.Windows.Media.Color desat_invert(System.Windows.Media.Color col)
    {
        double a = ((double)col.R + (double)col.G + (double)col.B) / 3.0;
        // The average lies within 0 to 255, so Convert.ToByte cannot overflow. It rounds to the
        // nearest whole number, so 110.67 becomes 111; a sum divided by 3 never lands on a .5 tie.
        byte r = Convert.ToByte(a);
        byte ri = (byte)(255 - r); // 'ri' means "inverted"
        return System.Windows.Media.Color.FromRgb(ri, ri, ri);
    }

    /// <summary>
    /// Returns black when the channel average exceeds 125 and white otherwise, both with the given
    /// alpha; an average of exactly 125 still gives white.
    /// </summary>
    public static System.Windows.Media.Color bianco_o_nero_per_contrastare_con_max(System.Windows.Media.Color col, byte alpha)
    {
        double a = ((double)col.R + (double)col.G + (double)col.B) / 3.0;
        if (a > 125.0) return System.Windows.Media.Color.FromArgb(alpha, 0, 0, 0);
        return System.Windows.Media.Color.FromArgb(alpha, 255, 255, 255);
    }

    /// <summary>
    /// Uses the same threshold as the black-or-white variant, but returns dark grey 35 over bright
    /// colours and light grey 220 over dark ones, a less extreme pair than 0 and 255.
    /// </summary>
    public static System.Windows.Media.Color bianco_o_nero_per_contrastare_con_medio(System.Windows.Media.Color col, byte alpha)
    {
        double a = ((double)col.R + (double)col.G + (double)col.B) / 3.0;
        byte tosave = 0;
        if (a > 125.0) tosave = 35;
        else tosave = 220;
        
        return System.Windows.Media.Color.FromArgb(alpha, tosave, tosave, tosave);

    }

    /// <summary>
    /// Moves the average 130 across the middle: above 125 it drops by 130, otherwise it rises by
    /// 130, then it is clamped into 0 to 255. Examples: average 200 gives 70, 20 gives 150, 127
    /// gives -3 and clamps to 0, and 125 gives 255.
    /// </summary>
    public static System.Windows.Media.Color bianco_o_nero_per_contrastare_con_4col(System.Windows.Media.Color col, byte alpha)
    {
        double p = ((double)col.R + (double)col.G + (double)col.B) / 3.0;
        double number = p > 125.0 ? p - 130.0 : p + 130.0;

        if (number < 0.0) number = 0.0;
        else if (number > 255.0) number = 255.0;

        // The clamp above keeps Convert.ToByte in range; it rounds a fractional value such as
        // 70.33 to 70.
        byte toSave = Convert.ToByte(number);

        return System.Windows.Media.Color.FromArgb(alpha, toSave,toSave,toSave);
    }

    /// <summary>
    /// Union with two cases, Dt_constant and Dt_proportional, each carrying one double; the
    /// abstract base holds the shared equality, hashing and comparison. Outside this assembly,
    /// instances come only through NewDt_constant and NewDt_proportional because the constructors
    /// are internal.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class desat_type : IComparable, IComparable<desat_type>, IEquatable<desat_type>, IStructuralComparable, IStructuralEquatable
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay()
        {
            // Formats the value with the F# printf %A pattern; the DebuggerDisplay attribute above
            // calls it so the debugger shows the case and its item.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<desat_type, string>>(new PrintfFormat<FSharpFunc<desat_type, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static desat_type NewDt_constant(double item)
        {
            return new colors.desat_type.Dt_constant(item);
        }

        /// <summary>
        /// Returns true if this is a Dt_constant
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDt_constant
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // An as-cast to the case class yields null for the other case, so this works as a
                // type test.
                if (this as desat_type.Dt_constant == null)
                {
                    return false;
                }
                return true;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static desat_type NewDt_proportional(double item)
        {
            return new colors.desat_type.Dt_proportional(item);
        }

        /// <summary>
        /// Returns true if this is a Dt_proportional
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDt_proportional
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                if (this as desat_type.Dt_proportional == null)
                {
                    return false;
                }
                return true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Tag is 0 for Dt_constant and 1 for Dt_proportional, matching the indices in the
                // CompilationMapping attributes on the factories; the comparisons use it to order
                // cases.
                if (this is desat_type.Dt_proportional)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Implements <see cref="M:System.IComparable`1.CompareTo"/>
        /// </summary>
        public int CompareTo(desat_type obj)
        {
            return colors.CompareDesatTypes(this, obj, null);
        }

        /// <summary>
        /// Implements <see cref="M:System.IComparable.CompareTo"/>
        /// </summary>
        public int CompareTo(object obj)
        {
            // Casting throws InvalidCastException when obj is not a desat_type; a null obj casts
            // to null and compares as 1.
            return this.CompareTo((desat_type)obj);
        }

        /// <summary>
        /// Implements <see cref="M:System.Collections.IStructuralComparable.CompareTo"/>
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // The cast throws for a non-desat_type argument before the comparer is consulted; comp
            // is used only when the two items cannot be ordered by <, > or ==.
            desat_type objCast = (desat_type)obj;
            return colors.CompareDesatTypesWithComparer(comp, this, obj, objCast, null);
        }

        /// <summary>
        /// Implements <see cref="M:System.Collections.IStructuralEquatable.GetHashCode"/> using the given comparer
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            int hash = 0;
            if (this is desat_type.Dt_constant)
            {
                desat_type.Dt_constant constant = (desat_type.Dt_constant)this;
                hash = 0;
                // With hash 0 the shift terms vanish, so a Dt_constant hashes to -1640531527 plus
                // its item's hash; int addition wraps on overflow in the default unchecked
                // context.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constant.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            desat_type.Dt_proportional proportional = (desat_type.Dt_proportional)this;
            // Seeding 1 adds (1 << 6) + (1 >> 2) = 64, so a Dt_proportional hashes 64 higher than
            // a Dt_constant with the same item, keeping the two cases apart.
            hash = 1;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, proportional.item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Implements <see cref="M:System.Object.GetHashCode"/>
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Implements <see cref="M:System.Collections.IStructuralEquatable.Equals"/> using the given comparer
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            desat_type objCast = obj as desat_type;
            if (objCast == null)
            {
                return false;
            }
            // The cases must match before the items are compared. Items are compared with ==, so
            // two NaN items are unequal here, unlike in Equals(desat_type).
            if (this.Tag == objCast.Tag)
            {
                if (this is desat_type.Dt_constant)
                {
                    desat_type.Dt_constant a = (desat_type.Dt_constant)this;
                    desat_type.Dt_constant b = (desat_type.Dt_constant)objCast;
                    return a.item == b.item;
                }
                desat_type.Dt_proportional a2 = (desat_type.Dt_proportional)this;
                desat_type.Dt_proportional b2 = (desat_type.Dt_proportional)objCast;
                return a2.item == b2.item;
            }
            return false;
        }

        /// <summary>
        /// Implements <see cref="M:System.IEquatable`1.Equals"/>
        /// </summary>
        public bool Equals(desat_type obj)
        {
            if (obj != null)
            {
                if (this.Tag == obj.Tag)
                {
                    double itemL;
                    double itemR;
                    if (this is desat_type.Dt_constant)
                    {
                        desat_type.Dt_constant a = (desat_type.Dt_constant)this;
                        desat_type.Dt_constant b = (desat_type.Dt_constant)obj;
                        itemL = a.item;
                        itemR = b.item;
                    }
                    else
                    {
                        desat_type.Dt_proportional a2 = (desat_type.Dt_proportional)this;
                        desat_type.Dt_proportional b2 = (desat_type.Dt_proportional)obj;
                        itemL = a2.item;
                        itemR = b2.item;
                    }
                    // x != x holds only for NaN, so two NaN items count as equal; Equals(object)
                    // inherits this because it routes here.
                    if (itemL != itemL && itemR != itemR)
                    {
                        return true;
                    }
                    return itemL == itemR;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Implements <see cref="M:System.Object.Equals"/>
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            desat_type objCast = obj as desat_type;
            if (objCast == null)
            {
                return false;
            }
            // Routes through the typed Equals, so its NaN rule applies here too; null and
            // non-desat_type arguments give false.
            return this.Equals(objCast);
        }

        /// <summary>
        /// Case 0 holds one double, readable through Item; the debugger shows it through
        /// ConstantDebugView.
        /// </summary>
        [Serializable]
        [System.Diagnostics.DebuggerTypeProxy(typeof(desat_type.ConstantDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Dt_constant : desat_type
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double item;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Dt_constant(double item)
            {
                this.item = item;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 1 has the same shape as Dt_constant and is told apart only by type, so equal items
        /// in different cases are not equal.
        /// </summary>
        [Serializable]
        [System.Diagnostics.DebuggerTypeProxy(typeof(desat_type.ProportionalDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Dt_proportional : desat_type
        {
            [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double item;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Dt_proportional(double item)
            {
                this.item = item;
            }

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows Item in place of the hidden item field.
        /// </summary>
        internal class ConstantDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal colors.desat_type.Dt_constant _obj;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0), 
             DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public ConstantDebugView(colors.desat_type.Dt_constant obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Same proxy as ConstantDebugView, for the Dt_proportional case.
        /// </summary>
        internal class ProportionalDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal colors.desat_type.Dt_proportional _obj;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0), 
             DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public ProportionalDebugView(colors.desat_type.Dt_proportional obj)
            {
                this._obj = obj;
            }
        }


        /// <summary>
        /// Internal, so code outside this assembly cannot add further cases. Tag and the
        /// comparisons rely on there being only these two, since their else branches cast straight
        /// to Dt_proportional.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal desat_type()
        {
        }
    }

    /// <summary>
    /// Orders two desat_type values. A null obj returns 1, so every value sorts after null.
    /// Differing cases compare by Tag difference, so Dt_constant precedes Dt_proportional (0 - 1 =
    /// -1). Equal cases compare their items.
    /// </summary>
    internal static int CompareDesatTypes(desat_type _this, desat_type obj, Unit unitVar)
    {
        if (obj != null)
        {
            int thisTag = _this.Tag;
            int objTag = obj.Tag;

            if (thisTag == objTag)
            {
                IComparer comp = LanguagePrimitives.GenericComparer;
                double itemL;
                double itemR;
                if (_this is desat_type.Dt_constant)
                {
                    desat_type.Dt_constant a = (desat_type.Dt_constant)_this;
                    desat_type.Dt_constant b = (desat_type.Dt_constant)obj;
                    itemL = a.item;
                    itemR = b.item;
                }
                else
                {
                    desat_type.Dt_proportional a2 = (desat_type.Dt_proportional)_this;
                    desat_type.Dt_proportional b2 = (desat_type.Dt_proportional)obj;
                    itemL = a2.item;
                    itemR = b2.item;
                }
                // <, > and == settle every pair of ordinary doubles; only when an item is NaN does
                // control fall through to F#'s generic comparison with the generic comparer.
                if (itemL < itemR)
                {
                    return -1;
                }
                else if (itemL > itemR)
                {
                    return 1;
                }
                if (itemL == itemR)
                {
                    return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, itemL, itemR);
            }
            return thisTag - objTag;
        }
        return 1;
    }

    /// <summary>
    /// Same ordering as CompareDesatTypes, but the NaN fallback uses the caller's comp, and the
    /// second tag is read from objCast, the already-cast obj.
    /// </summary>
    internal static int CompareDesatTypesWithComparer(IComparer comp, desat_type _this, object obj, desat_type objCast, Unit unitVar)
    {
        // Null check on the re-cast obj; a null obj returns 1, as in CompareDesatTypes.
        if ((desat_type)obj != null)
        {
            int thisTag = _this.Tag;
            int objTag = objCast.Tag;

            if (thisTag == objTag)
            {
                double itemL;
                double itemR;
                if (_this is desat_type.Dt_constant)
                {
                    desat_type.Dt_constant a = (desat_type.Dt_constant)_this;
                    desat_type.Dt_constant b = (desat_type.Dt_constant)objCast;
                    itemL = a.item;
                    itemR = b.item;
                }
                else
                {
                    desat_type.Dt_proportional a2 = (desat_type.Dt_proportional)_this;
                    desat_type.Dt_proportional b2 = (desat_type.Dt_proportional)objCast;
                    itemL = a2.item;
                    itemR = b2.item;
                }
                if (itemL < itemR)
                {
                    return -1;
                }
                else if (itemL > itemR)
                {
                    return 1;
                }
                if (itemL == itemR)
                {
                    return 0;
                }
                // Reached only when at least one item is NaN, so the caller's comparer decides the
                // order.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, itemL, itemR);
            }
            return thisTag - objTag;
        }
        return 1;
    }
}
