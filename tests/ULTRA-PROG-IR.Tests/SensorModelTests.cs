/*
 * Checks the sensor model without a window. PXProg_FileMgmt finds a description in the sensor
 * folder by SensorID, loads it and saves it. The returned PXSonicSensor exposes each parameter
 * through Get methods that fill ref arguments and return success, and through Set methods that
 * write back and raise change events. A saved file loads with the same values, while broken or
 * foreign files come back as null and do not stop the search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GalveRix.Tests
{
    /// <summary>
    /// sensor description in bin/sensors -> PXProg_FileMgmt -> PXSonicSensor
    /// </summary>
    public class SensorModelTests
    {
        /// <summary>
        /// The name serves as both the description's file name and its expected MLFB.
        /// </summary>
        const string Shipped = "ULTRA-M30-6000-2S1A";

        // the six bytes the dongle stand-in reports on GwObj_Open
        static SensorID StandInId()
        {
            // A new SensorID is built on each call, so the copy changed in
            // BrokenOrForeignFilesAreRefused leaves other uses untouched.
            return new SensorID { Bauform = 0x21, Wandler = 0x04, Schaltausgang = 0x02, Analogausgang = 0x01, HardwareAusgabestand = 0x03, FirmwareVersion = 0x12 };
        }

        [Fact]
        public void SensorDatabaseFindsShippedDescriptionForStandInId()
        {
            Assert.Contains(Shipped + ".xml", PXProg_FileMgmt.GetSensorFiles());
            Assert.NotNull(PXProg_FileMgmt.LoadSensor(Shipped));

            // The found sensor must carry an equal SensorID and the shipped MLFB.
            PXSonicSensor sensor = PXProg_FileMgmt.SearchSensor(StandInId());
            Assert.NotNull(sensor);
            Assert.True(sensor.SensorID == StandInId());
            Assert.Equal(Shipped, sensor.MLFB);

            string text = "";
            bool prog = false;
            List<string> list = new List<string>();
            MinMaxDef value = new MinMaxDef();
            // Each Get returns true when the description has the entry; text receives the active
            // choice, list the allowed choices and value the number.
            Assert.True(sensor.GetMaxMesswertObjekt(ref text));
            Assert.Equal("MMO_ECHO5", text);
            Assert.True(sensor.GetBetriebsarten(ref list, ref text, ref prog));
            Assert.Equal("BA_REFLEXTASTER", text);
            Assert.True(sensor.GetErfassungsbereich(ref value, ref prog));
            Assert.Equal(3000, (ushort)value.Actual);
            Assert.True(sensor.GetSchaltBetriebsart("SCHALTAUSGANG2", ref list, ref text, ref prog));
            // The allowed choices are compared in order, so the description's order matters.
            Assert.Equal(new[] { "KONF_BA_INAKTIV", "KONF_BA_1SP", "KONF_BA_2SP", "KONF_BA_ALARM" }, list);
            Assert.Equal("KONF_BA_2SP", text);
            Assert.True(sensor.GetAlarmEchoamplitude(ref value, ref prog));
            Assert.Equal(30, (ushort)value.Actual);
            Assert.True(sensor.GetAnalogBetriebsart("ANALOGAUSGANG1", ref list, ref text, ref prog));
            Assert.Equal("KONF_BA_420", text);
            Assert.True(sensor.GetPoti1(ref list, ref text, ref prog));
            Assert.Equal("POT_S1_SP1", text);
            Assert.True(sensor.GetFSMBetriebsarten(ref list, ref text, ref prog));
            Assert.Equal("XI_FSM_INAKTIV", text);
        }

        [Fact]
        public void SetterRaisesChangedEventWithOutputPin()
        {
            PXSonicSensor sensor = PXProg_FileMgmt.SearchSensor(StandInId());
            int pin = 0;
            MinMaxDef raised = null, sp1 = new MinMaxDef(), read = new MinMaxDef();
            bool prog = false;
            // The handler receives the sender, an output pin number and the value object.
            sensor.Schaltpunkt1Changed += (s, p, v) => { pin = p; raised = v; };

            Assert.True(sensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref sp1, ref prog));
            sp1.Actual = 1800;
            Assert.True(sensor.SetSchaltpunkt1("SCHALTAUSGANG2", sp1));
            // The pin reported for SCHALTAUSGANG2 is 6, and the event carries the very MinMaxDef
            // passed in rather than a copy.
            Assert.Equal(6, pin);
            Assert.Same(sp1, raised);
            Assert.True(sensor.GetSchaltpunkt1("SCHALTAUSGANG2", ref read, ref prog));
            Assert.Equal(1800, (ushort)read.Actual);
        }

        [Fact]
        public void SavedSensorLoadsWithSameValues()
        {
            PXSonicSensor sensor = PXProg_FileMgmt.SearchSensor(StandInId());
            // A non-default hysteresis type is set before saving, so the round trip has to carry a
            // changed choice.
            Assert.True(sensor.SetHystereseTypAktiv("SCHALTAUSGANG1", "SP2", "HYSTERESE_NAH"));
            string path = Path.GetTempFileName();
            try
            {
                // SaveSensor writes the plain description from GetPXSensor, and LoadSensorFile
                // reads it back as a new PXSonicSensor.
                PXProg_FileMgmt.SaveSensor(path, sensor.GetPXSensor());
                PXSonicSensor loaded = PXProg_FileMgmt.LoadSensorFile(path);

                Assert.True(loaded.SensorID == StandInId());
                Assert.Equal(sensor.Beschreibung, loaded.Beschreibung);
                List<string> types = new List<string>();
                string active = "";
                MinMaxDef hyst = new MinMaxDef();
                Assert.True(loaded.GetHysterese("SCHALTAUSGANG1", "SP2", ref types, ref active, ref hyst));
                Assert.Equal("HYSTERESE_NAH", active);
                Assert.Equal(4, types.Count);
                // MinMaxDef is compared with == against a fresh instance, so equal values suffice
                // and the same reference is not needed.
                Assert.True(hyst == new MinMaxDef(0, 500, 20));
                bool schliesser = false, prog = false;
                Assert.True(loaded.GetSchaltausgangSchliesser("SCHALTAUSGANG1", ref schliesser, ref prog));
                Assert.True(schliesser && prog);

                // a copy holds its own variants: a change in it leaves the sensor as it was
                PXSonicSensor copy = new PXSonicSensor(sensor);
                MinMaxDef range = new MinMaxDef();
                Assert.True(copy.GetErfassungsbereich(ref range, ref prog));
                range.Actual = 1000;
                copy.SetErfassungsbereich(range);
                Assert.True(sensor.GetErfassungsbereich(ref range, ref prog));
                // The original still reads 3000 after the copy was set to 1000.
                Assert.Equal(3000, (ushort)range.Actual);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BrokenOrForeignFilesAreRefused()
        {
            // The broken file is placed in the database folder itself, so SearchSensor meets it
            // during its scan.
            string broken = Path.Combine(PXProg_FileMgmt.GetSensorDatabasePath(), "0-broken.xml");
            string foreign = Path.GetTempFileName();
            try
            {
                string text = File.ReadAllText(Path.Combine(Application.StartupPath, "sensors", Shipped + ".xml"));
                // Half of the shipped text gives XML cut off midway; both files are written as
                // Unicode.
                File.WriteAllText(broken, text.Substring(0, text.Length / 2), System.Text.Encoding.Unicode);
                // The foreign file is well-formed XML holding only an MLFB, and LoadSensorFile
                // must still refuse it.
                File.WriteAllText(foreign, "<?xml version=\"1.0\"?><Sensor><MLFB>X</MLFB></Sensor>", System.Text.Encoding.Unicode);

                Assert.Null(PXProg_FileMgmt.LoadSensorFile(broken));
                Assert.Null(PXProg_FileMgmt.LoadSensorFile(foreign));
                // a broken file in the database is passed over
                Assert.NotNull(PXProg_FileMgmt.SearchSensor(StandInId()));
                SensorID other = StandInId();
                // Changing only FirmwareVersion makes the search return null, so that byte takes
                // part in the match.
                other.FirmwareVersion = 0x13;
                Assert.Null(PXProg_FileMgmt.SearchSensor(other));
            }
            finally
            {
                // The broken file is removed so that later searches in the same run do not meet
                // it.
                File.Delete(broken);
                File.Delete(foreign);
            }
        }
    }
}
