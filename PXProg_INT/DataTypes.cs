/*
 * Provides small reference-type wrappers that are compared by value: a 16-bit unsigned value with
 * byte access, a Min/Max/Actual triple built from it, and a generic holder for one Actual value.
 * Each class overloads == and != so that two nulls are equal, null and non-null are unequal, and
 * otherwise the contents decide. Equals and GetHashCode keep object's reference-based behavior.
 * MinMaxDef compares its fields through MyUInt16's ==, so its value comparison rests on that
 * operator.
 */
using System;
using System.Collections.Generic;

namespace GalveRix
{
    /// <summary>
    /// Eigener UInt16-Typ
    /// </summary>
    public class MyUInt16
    {
        /// <summary>
        /// Starts at zero when the parameterless constructor is used.
        /// </summary>
        private UInt16 intern;

        public MyUInt16()
        {
        }

        public MyUInt16(UInt16 v)
        {
            this.intern = v;
        }

        public static implicit operator MyUInt16(UInt16 val)
        {
            return new MyUInt16(val);
        }

        /// <summary>
        /// The cast truncates toward zero for in-range values, so 3.7f becomes 3.
        /// </summary>
        public static implicit operator MyUInt16(float val)
        {
            return new MyUInt16((UInt16)val);
        }

        /// <summary>
        /// Converting a null MyUInt16 throws NullReferenceException, because intern is read through
        /// a null reference.
        /// </summary>
        public static implicit operator UInt16(MyUInt16 val)
        {
            return val.intern;
        }

        public byte GetHiByte()
        {
            return ((byte)(this.intern >> 8));
        }

        public byte GetLoByte()
        {
            return ((byte)(this.intern));
        }

        public void SetHiByte(byte hi)
        {
            // Keeps the low byte and replaces the high byte, so intern 0x1234 with hi 0xAB gives
            // 0xAB34.
            this.intern = (UInt16)(((byte)(this.intern)) | (hi << 8));
        }

        public void SetLoByte(byte lo)
        {
            // Masks with 0xFF00 to keep the high byte, then ORs in lo, so 0x1234 with lo 0xCD
            // gives 0x12CD.
            this.intern = (UInt16)((this.intern & 0xFF00) | lo);
        }

        public override string ToString()
        {
            return this.intern.ToString();
        }

        public static MyUInt16 Parse(string str)
        {
            // UInt16.Parse throws on null, non-numeric or out-of-range text such as "70000"; the
            // parsed value becomes a new MyUInt16 through the implicit conversion.
            return UInt16.Parse(str);
        }

        public static bool operator ==(MyUInt16 val1, MyUInt16 val2)
        {
            // The casts to object force reference comparison, so these null checks do not call
            // this operator again.
            if ((object)val1 != null && (object)val2 == null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 != null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 == null)
            {
                return true;
            }

            // Compares stored values, so two separate instances that both hold 5 are equal here.
            if (val1.intern == val2.intern)
            { 
                return true;
            }

            return false;
        }

        public static bool operator !=(MyUInt16 val1, MyUInt16 val2)
        {
            return !(val1 == val2);
        }

        public override bool Equals(object obj)
        {
            // Reference equality, so the two instances holding 5 are == but not Equals, and the
            // hash code follows identity.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Min- und Max-Werte
    /// </summary>
    public class MinMaxDef
    {
        /// <summary>
        /// Each initializer creates its own MyUInt16 holding zero, so a default-constructed
        /// instance has no null fields.
        /// </summary>
        public MyUInt16 Min = 0;
        public MyUInt16 Max = 0;
        public MyUInt16 Actual = 0;

        public MinMaxDef()
        {
        }

        public MinMaxDef(UInt16 Min, UInt16 Max, UInt16 Actual)
        {
            // Each UInt16 argument is wrapped in a new MyUInt16 by the implicit conversion.
            this.Min = Min;
            this.Max = Max;
            this.Actual = Actual;
        }

        public static bool operator ==(MinMaxDef val1, MinMaxDef val2)
        {
            if ((object)val1 != null && (object)val2 == null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 != null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 == null)
            {
                return true;
            }
            try
            {
                // Uses MyUInt16's == for each field, so a field set to null matches only a null
                // field.
                if (val1.Actual == val2.Actual && val1.Max == val2.Max && val1.Min == val2.Min)
                {
                    return true;
                }
            }
            catch (System.NullReferenceException)
            {
                // The message goes to PXDebug.WriteLine, and control then falls through to return
                // false.
                PXDebug.WriteLine("Nullreference bei MinMaxDef.operator== ");
            }

            return false;
        }

        public static bool operator !=(MinMaxDef val1, MinMaxDef val2)
        {
            return !(val1 == val2);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Each MyUInt16 is joined through its ToString, for example "Min: 0 Max: 100 Actual:
            // 50".
            return "Min: " + this.Min + " Max: " + this.Max + " Actual: " + this.Actual;
        }
    }

    /// <summary>
    /// Actual-Wert
    /// </summary>
    public class ActDef<T>
    {
        public T Actual;

        public ActDef()
        {
        }

        public ActDef(T act)
        {
            this.Actual = act;
        }

        public static bool operator ==(ActDef<T> val1, ActDef<T> val2)
        {
            if ((object)val1 != null && (object)val2 == null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 != null)
            {
                return false;
            }
            else if ((object)val1 == null && (object)val2 == null)
            {
                return true;
            }

            // EqualityComparer<T>.Default calls T's Equals, not its == operator; for T = MyUInt16
            // that is reference equality, so two instances with the same value do not match.
            if (EqualityComparer<T>.Default.Equals(val1.Actual, val2.Actual))
                return true;

            return false;
        }

        public static bool operator !=(ActDef<T> val1, ActDef<T> val2)
        {
            return !(val1 == val2);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
