using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GalveRix
{
    public class PXProg_FileMgmt
    {
        /// <summary>
        /// Ermittelt alle PXPro-Sensor XML-Dateien im Application-Verzeichnis "sensors".
        /// </summary>
        /// <returns>Gibt Liste aller PXPro-Sensordateien zurück</returns>
        public static List<string> GetSensorFiles()
        {
			// Stays null, not an empty list, when the sensors folder is missing. Callers must
			// check for null.
			List<string> sensor_list = null;
			// The folder is resolved from the executable's folder, not from the working directory.
			string path = Path.Combine(Application.StartupPath, "sensors");
            if (Directory.Exists(path))
            {
				// Lists every file in the folder, whatever its extension. The names keep their
				// extension, unlike the name LoadSensor expects.
				sensor_list = new List<string>(Directory.GetFiles(path));

				for (int i = 0; i < sensor_list.Count; i++)
				{
					sensor_list[i] = Path.GetFileName(sensor_list[i]);
				}
            }
			return sensor_list;
        }

        /// <summary>
        /// Lädt PXPro-Sensor anhand des Namens (ohne Endung) aus dem Application-Verzeichnis "sensors".
        /// </summary>
        /// <param name="Filename">Sensorname (ohne Endung)</param>
        /// <returns>Gibt Sensorinstanz zurück (deserialisiert)</returns>
        public static PXSonicSensor LoadSensor(string Filename)
        {
            string path = Path.Combine(Application.StartupPath, "sensors");
            // For example, "ABC" becomes sensors\ABC.xml under the startup folder.
            Filename = Path.Combine(path, Filename + ".xml");
            return LoadSensorFile(Filename);
        }

        /// <summary>
        /// Lädt PXPro-Sensor anhand des Dateinamens
        /// </summary>
        /// <param name="path">Ganzer Pfad des Sensors (inkl. Dateiname)</param>
        /// <returns>Gibt Sensorinstanz zurück (deserialisiert)</returns>
        public static PXSonicSensor LoadSensorFile(string path)
        {
            // Any failure, from a missing file to bad XML, is logged and becomes null.
            try
            {
                PXSonicSensor res;
                XmlSerializer ser = new XmlSerializer(typeof(PXSensor));
                // The file is read as UTF-16 (Encoding.Unicode), matching SaveSensor. A file in
                // another encoding without a byte order mark will not parse.
                StreamReader sr = new StreamReader(path, Encoding.Unicode);
                // DTDs are refused and nothing external is resolved, so a sensor file cannot pull
                // in further content.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                PXSensor sensor = (PXSensor)ser.Deserialize(XmlReader.Create(sr, settings));
                res = new PXSonicSensor(sensor);
                sr.Close();
                return res;
            }
            catch(Exception e)
            {
                PXDebug.WriteLine("Fehler beim deserialisieren:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Speichert PXPro-Sensorinstanz
        /// </summary>
        /// <param name="path">Pfad (ganzer Pfad mit Dateiname)</param>
        /// <param name="sensor">PXPro-Sensorinstanz zu persistieren</param>
        public static void SaveSensor(string path, PXSensor sensor)
        {
            XmlSerializer ser = new XmlSerializer(typeof(PXSensor));
            // Overwrites an existing file. Unlike loading, errors reach the caller.
            StreamWriter sw = new StreamWriter(path, false, Encoding.Unicode);
            ser.Serialize(sw, sensor);
            sw.Close();
        }

        /// <summary>
        /// Sucht PXPro-Sensor nach der ID
        /// </summary>
        /// <param name="SensorID">PXPro-Sensor-ID</param>
        /// <returns>Gibt PXPro-Sensorinstanz zurück.</returns>
        public static PXSonicSensor SearchSensor(SensorID SensorID)
        {
            string path = Path.Combine(Application.StartupPath, "sensors");
            string[] files;
            PXSonicSensor tmp;
            try
            {
                // Every file is deserialized until the first ID match, and files that fail to load
                // are skipped. A missing folder throws here and ends in null. If several files
                // carry the same ID, the winner depends on the order Directory.GetFiles returns,
                // which is not specified.
                files = Directory.GetFiles(path);
                foreach (string file in files)
                {
                    tmp = LoadSensorFile(file);
                    if (tmp != null)
                        if (tmp.SensorID == SensorID)
                            return tmp;
                }
            }
            catch (Exception e)
            {
                PXDebug.WriteLine("Search sensor exc: " + e.ToString());
            }
            return null;
        }

        public static string GetSensorDatabasePath()
        {
            // This is the same folder the other methods build inline, so change them together.
            return Path.Combine(Application.StartupPath, "sensors");
        }

    }
}
