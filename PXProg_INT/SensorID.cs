/*
 * Holds six identification bytes of a sensor, which serialize to XML under one-letter element
 * names. Two instances are compared field by field with ==. ToString renders them as a hex
 * identifier followed by readable hardware and firmware versions.
 */
using System;
using System.Xml.Serialization;


namespace GalveRix
{
    /// <summary>
    /// Sensorinfos
    /// </summary>
    public class SensorID
    {
        /// <summary>Bauform</summary>
        [XmlElement(ElementName = "B")]
        public Byte Bauform;

        /// <summary>Wandler</summary>
        [XmlElement(ElementName = "W")]
        public Byte Wandler;

        /// <summary>Schaltausgang</summary>
        [XmlElement(ElementName = "S")]
        public Byte Schaltausgang;

        /// <summary>Analogausgang</summary>
        [XmlElement(ElementName = "A")]
        public Byte Analogausgang;

        /// <summary>Hardware Ausgabestand</summary>
        [XmlElement(ElementName = "H")]
        public Byte HardwareAusgabestand;

        /// <summary>Firmware Version</summary>
        [XmlElement(ElementName = "F")]
        public Byte FirmwareVersion;

        public SensorID()
        {
        }

        public static bool operator ==(SensorID val1, SensorID val2)
        {
            // If either side is null, the result is true only when both are null.
            if ((object)val1 == null || (object)val2 == null)
                return (object)val1 == (object)val2;

            // Fields are checked in declaration order, and the first mismatch returns false.
            if (val1.Bauform != val2.Bauform)
                return false;
            else if (val1.Wandler != val2.Wandler)
                return false;
            else if (val1.Schaltausgang != val2.Schaltausgang)
                return false;
            else if (val1.Analogausgang != val2.Analogausgang)
                return false;
            else if (val1.HardwareAusgabestand != val2.HardwareAusgabestand)
                return false;
            else if (val1.FirmwareVersion != val2.FirmwareVersion)
                return false;

            return true;
        }

        public static bool operator !=(SensorID val1, SensorID val2)
        {
            return !(val1 == val2);
        }

        public override bool Equals(object obj)
        {
            // Reference equality, unlike ==, so equal field values do not make two instances
            // Equals.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            string text = "";

            // Each byte becomes two uppercase hex digits with a leading zero where needed, so the
            // identifier always has twelve characters; for example 0x0A gives "0A".
            text += String.Format("{0:x}", Bauform).ToUpper().PadLeft(2, '0');
            text += String.Format("{0:x}", Wandler).ToUpper().PadLeft(2, '0');
            text += String.Format("{0:x}", Schaltausgang).ToUpper().PadLeft(2, '0');
            text += String.Format("{0:x}", Analogausgang).ToUpper().PadLeft(2, '0');
            text += String.Format("{0:x}", HardwareAusgabestand).ToUpper().PadLeft(2, '0');
            text += String.Format("{0:x}", FirmwareVersion).ToUpper().PadLeft(2, '0');

            // HardwareAusgabestand is printed in decimal after "AS". FirmwareVersion is split into
            // nibbles, high nibble before the dot and low nibble after, so 0x23 gives "V2.3" and
            // 0x1A gives "V1.10".
            text = text + " " + Lang.HARDWARE_AUSGABESTAND + ": AS" + HardwareAusgabestand + " " + Lang.FIRMWARE_VERSION + ": V" + ((FirmwareVersion & 0xF0) >> 4) + "." + (FirmwareVersion & 0x0F);

            return text;
        }
    }
}
