/*
 * Holds every user-visible text of the program as public static string fields with built-in
 * defaults, and replaces them at run time from text files next to the executable. SetLanguages
 * builds the single Lang instance, and building it reads languages.dat. Each line of that file
 * names a field and gives its new text, and Changetext writes that text into the matching field by
 * reflection. Because the fields are static, the new values are seen by all code that reads
 * Lang.X, whether or not it goes through GetInstance. TranslateXML works on its own: each call
 * reads sensortext.dat and swaps whole words in a given string, so it needs no instance and no
 * earlier SetLanguages call.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GalveRix
{
	/// <summary>
	/// Only the private constructor creates instances, and the only shown caller is SetLanguages.
	/// The instance carries no texts of its own, only the reader used while loading, since every
	/// text field is static.
	/// </summary>
	public class Lang
	{
		#region getter setter
		/// <summary>
		/// Returns the instance stored by the last SetLanguages call, or null if SetLanguages has
		/// not run yet. Code that only reads the static texts does not need it.
		/// </summary>
		public static Lang GetInstance() { return l; }
		#endregion

		#region members
		/// <summary>
		/// The single instance; each SetLanguages call replaces it with a new one and simply drops
		/// the old one.
		/// </summary>
		private static Lang l;
		/// <summary>
		/// Reader for languages.dat, set by LoadFile just before Changetext runs. Changetext reads
		/// from this field instead of taking a parameter, so it can only do its work inside
		/// LoadFile.
		/// </summary>
		private StreamReader file;
		#endregion

		#region Language strings

		#region main language 

        /// <summary>
        /// Every default below begins with an underscore, and a loaded entry replaces the whole
        /// value. Text that still shows the underscore was therefore not set from languages.dat,
        /// unless the file itself supplied one. The field name is the key: a line such as
        /// DATEIEN_SENSOR "Sensor files" sets this field, matched exactly and case-sensitively.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String DATEIEN_SENSOR = "_Sensor-Dateien";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String DATEIEN_ALLE = "_Alle Dateien";

        /// <summary>
        /// SENSOR, MENU_SENSOR and PRINT_SENSOR share the same default text but are separate keys.
        /// Each needs its own line in languages.dat, or it keeps its default.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR = "_Sensor"; 

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_DB_NICHT_GEFUNDEN = "_Der angeschlossene Sensor wurde nicht in der Datenbank gefunden";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_DB_FEHLER = "_Keine Sensordefinitionsdateien in der Datenbank vorhanden";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_DB_BESCHREIBUNG_FEHLER = "_In der Sensordatei konnte keine Beschreibung gefunden werden";

        /// <summary>
        /// Text with spaces needs no escaping. Changetext splits a line into only two parts, the
        /// key and the rest of the line. For example, SENSOR_KEINE_VERBINDUNG "No connection to the
        /// sensor" yields the key and the whole quoted sentence, and then the quotes are dropped.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_KEINE_VERBINDUNG = "_Es konnte keine Verbindung mit dem Sensor hergestellt werden";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_STARTE_ABFRAGE = "_Starte Sensorabfrage";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SENSOR_BEENDE_ABFRAGE = "_Beende Sensorabfrage";

		/// <summary>
		/// Menu texts. A replacement cannot be empty: a line whose text is just "" leaves the
		/// current value in place, because Changetext only assigns non-empty text.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_DATEI = "_Datei";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_NEU = "_Neu";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_OEFFNEN = "_Öffnen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_SPEICHERN = "_Speichern";
	
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_SPEICHERN_UNTER = "_Speichern unter";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_DRUCKEN = "_Drucken";

		/// <summary>
		/// Same default as SENSOR at the top of the list. Translating one of them does not touch
		/// the other.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_SENSOR = "_Sensor";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_EXTRAS = "_Extras";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_OPTIONEN = "_Optionen";

        [System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_SENSOR_LADEN = "_Sensor laden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_BEENDEN = "_Beenden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LINIENSCHREIBER = "_Linienschreiber";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_SENSOR_ABFRAGEN  = "_Sensor vollständig abfragen";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_HILFE = "_Hilfe";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_INFO = "_Info";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_MESSWERT_TELEGRAMME = "_Messwert-Telegramme";

        /// <summary>
        /// The key in languages.dat has to match this field name letter for letter as it is spelled
        /// here. A line keyed with any other spelling matches no field and is ignored without a log
        /// entry.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static String MENU_MESSERT_MESSWERT = "_Messwert";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String MENU_MESSWERT_ECHO1 = "_Echo 1";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_MESSWERT_ECHO3 = "_Echo 3";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_MESSWERT_ECHO5 = "_Echo 5";

        /// <summary>
        /// The speed entries from MENU_LS_GES_SEHR_SCHNELL down to MENU_LS_GES_SEHR_LANGSAM are
        /// five independent keys. Leaving one out of languages.dat leaves that single entry with
        /// its underscore default.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GESCHWINDIGKEIT = "_Geschwindigkeit";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GES_SEHR_SCHNELL = "_Sehr Schnell";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GES_SCHNELL = "_Schnell";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GES_MITTEL = "_Mittel";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GES_LANGSAM = "_Langsam";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_GES_SEHR_LANGSAM = "_Sehr Langsam";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_ANSICHT = "_Ansicht";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_VOLLBILD = "_Vollbild";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MENU_LS_NORMAL = "_Normal";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_FEHLERSPEICHER_LESEN = "_Fehlerspeicher auslesen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MENU_FEHLERSPEICHER_ZURUECK = "_Fehlerspeicher zurückstellen";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String MENU_WERKSEINSTELLUNG = "_Auf Werkseinstellung zurückstellen";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String MENU_SENSOR_ID = "_SensorID / Firmware lesen";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String MENU_STATUS_MESSUNG = "_Status Messung lesen";

        #endregion

        #region sensor add dialog

        /// <summary>
        /// Sensor catalogue dialog texts. These are public static like the rest, so Changetext's
        /// reflection over public fields finds and replaces them in the same way.
        /// </summary>
        public static String ADD_SENSOR_TITLE = "_Sensorkatalog";

        public static String ADD_SENSOR_AUSWAHL = "_Auswahl";

        public static String ADD_SENSOR_BESCHREIBUNG = "_Beschreibung";

        public static String ADD_SENSOR_OK = "_OK";

        public static String ADD_SENSOR_ABBRECHEN = "_Abbrechen";

        #endregion

		#region simulation

        /// <summary>
        /// The four SIMU_ texts for starting, stopping and their status messages are separate
        /// fields. A translation has to cover each one to keep them consistent.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SIMU_STARTEN = "_Simulation starten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SIMU_BEENDEN = "_Simulation beenden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SIMU_GESTARTET = "_Simulation gestartet";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SIMU_BEENDET = "_Simulation beendet";

        [System.Reflection.Obfuscation(Exclude = true)]
        public static String SIMU_HINWEIS = "_Simulation: Bedienung mit Pfeiltasten";

        #endregion

		#region infrarot programming

        /// <summary>
        /// Infrared session texts. Like every text field here, they are plain public fields and not
        /// read-only, so besides languages.dat any code may assign them directly.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SESSION_ID = "_Session ID";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SENSOR_ID = "_Sensor ID";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_TRENNE_SENSOR = "_Trenne Sensor";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_VERBINDE_SENSOR = "_Verbinde Sensor";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SENSOR_VERBUNDEN = "_Sensor verbunden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SENSOR_NICHT_VERBUNDEN = "_Sensor nicht verbunden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SESSION_GEOEFFNET = "_Infrarotverbindung zum Sensor wurde geöffnet";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String IR_SESSION_GESCHLOSSEN = "_Infrarotverbindung zum Sensor wurde geschlossen";

        /// <summary>
        /// The INTERFACE_ states below are distinct keys from the IR_SENSOR_ states above, even
        /// where the wording is close.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String INTERFACE  = "_USB Interface";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String INTERFACE_NICHT_VERBUNDEN = "_Nicht verbunden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String INTERFACE_VERBUNDEN = "_Verbunden";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PROGRAMMIERT = "_programmiert";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String VER_LAEUFT = "_Verifikation läuft";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String VER_ERFOLGREICH = "_Verifikation erfolgreich";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String VER_NICHT_ERFOLGREICH = "_Verifikation nicht erfolgreich";

        /// <summary>
        /// WARNUNG, FEHLER and STATUS_FEHLER begin with the same word in their defaults, yet each
        /// is replaced only by its own line in languages.dat.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String WARNUNG = "_Warnung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String FEHLER = "_Fehler";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String FEHLER_BEIM_PROG_VON = "_Fehler beim Programmieren von";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String FEHLER_BEIM_LESEN_VON = "_Fehler beim Lesen von";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHWERER_FEHLER = "_Es ist ein Fehler aufgetreten. Bitte starten sie die Anwendung neu";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String UNGUELTIGE_ANZAHL_BYTES = "_Ungültige Anzahl an Bytes gelesen";

		#endregion

		#region parameter headers

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALTAUSGANG = "_Schaltausgang";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOGAUSGANG = "_Analogausgang";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String EINGANGSVERHALTEN = "_Eingangsverhalten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUSWERTUNG = "_Auswertung";

        /// <summary>
        /// Same default as ADD_SENSOR_BESCHREIBUNG in the sensor dialog group; they are translated
        /// independently.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BESCHREIBUNG = "_Beschreibung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ABSTAND = "_Abstand";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PARAMETER = "_Parameter";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PIN = "_Pin";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALTBEREICH = "_Schaltbereich";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String FREQUENZAUSGANG = "_Frequenzausgang";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PWM_AUSGANG = "_PWM-Ausgang";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SPANNUNGSAUSGANG = "_Spannungsausgang";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String STROMAUSG_020 = "_Stromausgang 0-20mA";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String STROMAUSG_420 = "_Stromausgang 4-20mA";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MESSFUNKTION = "_Messfunktion";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ECHOAUSWERTUNG = "_Echoauswertung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUSGANG = "_Ausgang";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String EINSTELLUNGEN = "_Einstellungen";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALTVERHALTEN = "_Schaltverhalten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUSGANGSART = "_Ausgangsart";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_NPN = "_NPN";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_PNP = "_PNP";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANFANG = "_Anfang";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ENDE = "_Ende";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String OEFFNER = "_Öffner";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHLIESSER = "_Schliesser";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String HYSTERESE = "_Hysterese";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String TYP = "_Typ";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String WERT = "_Wert";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String VERZOEGERUNG = "_Verzögerung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String EINSCHALTVERZ = "_Einschaltverz.";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUSSCHALTVERZ = "_Ausschaltverz.";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_EINVZ_EINHEIT = "_EZyk.";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_AUSVZ_EINHEIT = "_AZyk.";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BETRIEBSART = "_Betriebsart";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ZUSTAND = "_Zustand";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ZYKLUSZEIT = "_Zykluszeit";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ZYKLUSZAEHLER = "_Zykluszaehler";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BLINDZONE = "_Blindzone";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ERFASSUNGSBEREICH = "_Erfassungsbereich";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MINDESTAMPLI = "_Mindestamplitude";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALLKEULE = "_Schallkeulenbreite";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String FILTERTIEFE = "_Filtertiefe";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String TEMPERATUR = "_Temperatur";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String RAUSCHPEGEL = "_Rauschpegel";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ECHOTOLERANZ = "_Echotoleranz";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ECHOBREITEMIN = "_Echobreite Min";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ECHOBREITE = "_Echobreite";

        /// <summary>
        /// HYST_AUS, AUS and STATUS_LED_AUS share one default text, as do other groups in this
        /// class, such as BA_INAKTIV and XI_TEACH_INAKTIV. Each of them is still a separate key.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String HYST_AUS = "_Aus";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String HYST_NAH = "_Nah";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String HYST_FERN = "_Fern";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String HYST_SYMMETRISCH = "_Symmetrisch";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALTHYSTERESEARTEN = "_Schalthysteresearten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_SP1 = "_Schaltpunkt 1";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHALT_SP2 = "_Schaltpunkt 2";

		// poti - einstellungen
		//---------------------
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_FUNKTIONEN = "_Poti Funktionen";

		/// <summary>
		/// Poti settings texts. Multi-word defaults like these are loaded the same way as single
		/// words, because everything after the key becomes the text.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_ANALOGANFANG = "_Analoganfang";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_ANALOGENDE = "_Analogende";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_INAKTIV = "_Nicht aktiv";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_S1_SP1 = "_Schaltausgang 1 SP1";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_S1_SP2 = "_Schaltausgang 1 SP2";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_S2_SP1 = "_Schaltausgang 2 SP1";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_S2_SP2 = "_Schaltausgang 2 SP2";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_EINSTELLBEREICH = "_Poti Einstellbereich";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String POT_EINSTELLBEREICHE = "_Poti Einstellbereiche";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String POTI_1 = "_Poti 1";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String POTI_2 = "_Poti 2";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String POT_GRPBOX = "_Poti - Einstellungen";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String POT_LIVE = "_Poti - Live View";

        /// <summary>
        /// The default ends in an opening apostrophe with nothing after it. Apostrophes survive
        /// loading, since only double quotes are removed from a languages.dat text, so a
        /// translation can keep this shape.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String STARTEXTPOTI = "_Einstellung per Poti in '";

		// analog - einstellung
		//---------------------
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOGBEREICH = "_Analogbereich";

        /// <summary>
        /// Analog output settings texts. The arrows in ANALOG_NAH and ANALOG_FERN are ordinary
        /// characters and need no special handling in languages.dat.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String VERHALTEN_BEI = "_Verhalten bei";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_MIN = "_Minimaler Analogwert";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_MAX = "_Maximaler Analogwert";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_AUSGABE_AUSSERHALB = "_Analogwertausgabe außerhalb des Analogbereichs";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_KEIN_ECHO = "_Kein Echo oder Blindzone";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_NAH = "_Blindzone <-> Messbereich";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_FERN = "_Messbereich <-> Erfassungsbereich";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_KENNLINIE = "_Kennlinie";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_FREQU_AUFLOES = "_Frequenzauflösung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_BETRIEBSART = "_Betriebsart Analogausgang";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_NIEDRIGE_AUFLOESUNG = "_Niedrige Frequenzauflösung";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_HOHE_AUFLOESUNG = "_Hohe Frequenzauflösung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_KL_FALLEND = "_Fallend";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_KL_STEIGEND = "_Steigend";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_NIEDRIGE_FREQUENZ = "_Niedrige Frequenz";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_HOHE_FREQUENZ = "_Hohe Frequenz";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_FREQU_ANFANG = "_Frequenz Anfang";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ANALOG_FREQU_ENDE = "_Frequenz Ende";

		// weitere parameter
		//------------------

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String TEMPERATURKOMPENSATION = "_Temperaturkompensation";

        /// <summary>
        /// Same default as HYST_AUS and STATUS_LED_AUS; see the note there.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUS = "_Aus";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String EIN = "_Ein";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String GELESEN = "_Gelesen";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String AUSWERTEMETHODE = "_Auswertemethode";

        /// <summary>
        /// ERSTES_ECHO and ECHO1 further down share this default text but are separate keys.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String ERSTES_ECHO = "_Erstes Echo";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String GROESSTE_AMPL = "_Grösste Amplitude";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String STABIL_ECHO = "_Stabilstes Echo";

        /// <summary>
        /// Operating mode names. Each BA_ value is a separate field, so their order or number here
        /// does not depend on any other part of this class.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_SENSOR_GESPERRT = "_Sensor gesperrt";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_REFLEXTASTER = "_Reflextaster";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_REFLEXSCHRANKE = "_Reflexschranke";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_EINWEGSCHRANKE_SENDER = "_Einwegschranke Sender";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_EINWEGSCHRANKE_EMPF = "_Einwegschranke Empf.";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_REFERENZMESSUNG = "_Referenzmessung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_DIFFERENZMESSUNG = "_Differenzmessung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_FUELLSTANDSMESSUNG = "_Füllstandsmessung";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String BA_INAKTIV = "_Inaktiv";

        /// <summary>
        /// The digit after the underscore is part of the text. The key, not the value, decides
        /// which field a languages.dat line sets.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SBA_1SP = "_1 Schaltpunkt";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SBA_2SP = "_2 Schaltpunkte";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SBA_ALARM = "_Alarm";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String OBJ_IN_BZ = "_Objekt in Blindzone";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String KEIN_ECHO = "_Kein Echo";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String LESE_SENS_BITTE_WARTEN = "_Lese Sensor, bitte warten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String SCHREIBE_SENS_BITTE_WARTEN = "_Schreibe Sensor, bitte warten";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String UNGUELTIGER_WERT = "_Ungültiger Wert";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MIN_MAX_FEHLER = "_Eingabe ausserhalb Minimum oder Maximum";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MINIMUM = "_Minimum";
		
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String MAXIMUM = "_Maximum";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String NICHT_IN_SENSORDATEI = "_Nicht in der Sensorbeschreibungsdatei gefunden";


		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AUSSERHALB_BZ_EB = "_Der Wert ist nicht innerhalb der Blindzone und des Erfassungsbereichs";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String GROESSER_ENDE = "_grösser als Endwert";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String KLEINER_ANFANG = "_kleiner als Anfangswert";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AUSBLENDBEREICH1 = "_Ausblendbereich 1";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AUSBLENDBEREICH2 = "_Ausblendbereich 2";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String INBLINDZONESETZEN = "_In Blindzone setzen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String BB1ABSCHALTEN = "_Ausblendbereich 1 abschalten";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String BB2ABSCHALTEN = "_Ausblendbereich 2 abschalten";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ODER = "_oder";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String UND = "_und";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ALARMECHOAMPLITUDE = "_Alarm Echoamplitude";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLITUDE = "_Amplitude";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSFILT_FILTERUNG = "_Messwertfilterung";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSFILT_MIT3MESSZYKLEN = "_Mit 3 Messzyklen";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSFILT_OHNEMWFILTERUNG = "_Ohne Messwertfilterung";

		/// <summary>
		/// Slashes in these defaults are plain characters. In languages.dat only the spaces or tabs
		/// after the key and the double quotes are treated specially.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM =  "_Freigabe / Synchronisation / Multiplexbetrieb";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_INAKTIV = "_Frei./Sync./Mult. nicht aktiv";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_MIT = "_Frei./Sync./Mult. mit gespeichertem Ausgangszustand";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_OHNE = "_Frei./Sync./Mult. ohne gespeichertem Ausgangszustand";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH = "_Teach-In Eingang";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_INAKTIV = "_Inaktiv";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_NULLPUNKT = "_Nullpunkt fuer Differenzmessung";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_S1SP1 = "_Schaltausgang 1, Schaltpunkt 1";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_S1SP2 = "_Schaltausgang 1, Schaltpunkt 2";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_S2SP1 = "_Schaltausgang 2, Schaltpunkt 1";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_S2SP2 = "_Schaltausgang 2, Schaltpunkt 2";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_ANALOGANFANG = "_Analogbereich Anfang";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_TEACH_ANALOGENDE = "_Analogbereich Ende";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_BETRIEBSART = "_Freigabe/Synchronisation/Multiplex Betriebsarten";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_ADDRESSEINSTELLUNGEN = "_Freigabe/Synchronisation/Multiplex Adresseneinstellungen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_ADDRESSE = "_Frei./Sync./Mult. Eigene Adresse";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String XI_FSM_ANZAHL = "_Frei./Sync./Mult. Anzahl Sensoren";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String TEACH_IN = "_Teach-In";

        /// <summary>
        /// If shown in a Windows Forms control with mnemonics enabled, the doubled ampersand
        /// renders as one literal '&amp;'. A translation that wants the same display must also
        /// double it.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
		public static String FSM_SYNC_MULTIPLEX = "_Synchronisation && Multiplex";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String FSM_SENSORANZAHL = "_Sensoranzahl";

		/// <summary>
		/// Uses the doubled ampersand in the same way as FSM_SYNC_MULTIPLEX.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String FSM_ADRESSE = "_Adresse Sync && Multiplex";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String NULLPUNKT = "_Nullpunkt";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String REFERENZENTFERNUNG = "_Referenzentfernung";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String SONDERPARAMETER =  "_Sonderparameter";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String SPEICHERORTGLEICHDB = "_In den Ordner der Datenbank darf kein Sensor gespeichert werden";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String SPEICHERNFEHLER = "_Der Sensor konnte nicht abgespeichert werden";

		/// <summary>
		/// Status texts. STATUS_OBJ_IN_BLINDZONE repeats the default of OBJ_IN_BZ but is its own
		/// key.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_SENSORFEHLER = "_Sensorfehler"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_ABGLEICH = "_Status Abgleich"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_MESSUNG = "_Status Messung"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_KEIN_FEHLER = "_Kein Fehler";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_FEHLER = "_Fehler";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_OBJ_IN_BLINDZONE = "_Objekt in Blindzone";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_KEINOBJ_IN_BLINDZONE = "_Kein Objekt in Blindzone";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_LED1 = "_Led 1";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_LED2 = "_Led 2";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_LED_AN = "_Ein";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_LED_AUS = "_Aus";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String STATUS_LED_BLINKT = "_Blinkt";

		#region Expertenmodus

		/// <summary>
		/// Expert mode labels. They are loaded from languages.dat exactly like the texts in the
		/// surrounding group.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXPERTENMODUS = "_Expertenmodus";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXPERTENANZEIGE = "_Expertenanzeige";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String UPLOAD = "_Upload";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String DOWNLOAD = "_Download";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String SOFORT_SCHREIBEN = "_Sofort schreiben";

		#endregion

		#region Fehlerspeicher
		/// <summary>
		/// Error memory and factory reset messages. Each message is replaced as a whole; no part of
		/// it is filled in by this class.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String WERKSEINSTELLUNG_HERGESTELLT = "_Werkseinstellung wiederhergestellt";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String FEHLER_WERKSEINSTELLUNG = "_Fehler beim wiederherstellen der Werkseinstellung";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String FEHLER_ZURUECKGESETZT = "_Fehlerspeicher zurückgesetzt";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String GESPEICHERTER_FEHLER = "_Gespeicherter Fehler";
		#endregion

		#region RxTx statistics
		/// <summary>
		/// Link statistics labels. Their values keep the mixed case of the defaults unless
		/// languages.dat overrides them.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String IR_RECONNECT = "_IR - Reconnect";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String IR_RXTXGOOD = "_IR - RxTxGood";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String IR_RXTXBAD = "_IR - RxTxBad";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String SENSVIEW_ECHOS = "_Echos";

		#endregion
		/// <summary>
		/// Message texts are full sentences. In languages.dat the whole sentence follows the key on
		/// the same line, because ReadLine ends each entry at the line break.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSAGE_SENSORID_STIMMT_NICHT = "_SensorID stimmt nicht überein";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSAGE_DATEI_LADEN_FEHLER = "_Die Datei konnte nicht geladen werden.";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSAGE_GEAENDERTE_DATEI_SPEICH = "_Die Sensorbeschreibungsdatei wurde geändert, wollen Sie sie speichern?";

		#endregion

		#region Sensor lesen / schreiben

		/// <summary>
		/// As with MENU_MESSERT_MESSWERT, the languages.dat key must use this field's spelling
		/// exactly, or the line changes nothing.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
        public static String MESSGAE_WIRKLICH_WERSEINSTELLUNG = "_Wollen sie den Sensor wirklich auf Werkseinstellung zurücksetzen?";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LADE_SENSORBESCHREIBUNG = "_Lade Sensorbeschreibung";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSAGE_FRAGE = "_Frage";

		/// <summary>
		/// The three WERTE_SCHREIBEN_ fields after this one have lowercase defaults. Each is
		/// translated on its own line.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String WERTE_SCHREIBEN_LESEN = "_geänderte Werte runterschreiben oder aus Sensor lesen?";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String WERTE_SCHREIBEN_DOWNLOAD = "_download";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String WERTE_SCHREIBEN_UPLOAD = "_upload";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String WERTE_SCHREIBEN_ABBRECHEN = "_abbrechen";

		//hardware - firmware version
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String HARDWARE_AUSGABESTAND = "_Hardware Ausgabestand";
		
		/// <summary>
		/// FIRMWARE_VERSION and HARDWARE_AUSGABESTAND are separate keys from ABOUT_VERSION and
		/// ABOUT_BUILD_REV further down.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String FIRMWARE_VERSION = "_Firmware Version";

		#endregion
		
		#region Fliesstext

		/// <summary>
		/// Echo and amplitude texts. ECHO1 has the same default as ERSTES_ECHO, yet they are
		/// separate keys.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String MESSWERT = "_Messwert"; 
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ECHO1 = "_Erstes Echo"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLI1 = "_Erste Amplitude"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ECHO2 = "_Zweites Echo"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLI2 = "_Zweite Amplitude"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ECHO3 = "_Drittes Echo"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLI3 = "_Dritte Amplitude"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ECHO4 = "_Viertes Echo"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLI4 = "_Vierte Amplitude"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ECHO5 = "_Fünftes Echo"; 

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String AMPLI5 = "_Fünfte Amplitude";

		#endregion


		#region Linienschreiber language

		/// <summary>
		/// Line recorder window title. Like every other field, it keeps this default when
		/// languages.dat is missing or has no entry for it.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_TITLE = "_ULTRA-PROG-IR Continous Line Recorder";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_METER_NAME = "_Signalstaerke";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_USB_VERBUNDEN = "_USB Verbunden";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_USB_NICHTVERBUNDEN = "_USB Nicht Verbunden";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_BEREIT = "_Bereit";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_KEINE_HARDWARE = "_Nicht mit Hardware verbunden";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_VERBUNDEN_ERFASSUNG = "_Sensor verbunden, Lese Erfassungsbereich";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_SENS_NICHT_VERBUNDEN = "_Sensor nicht verbunden";

		/// <summary>
		/// The default ends in a colon and a space. Text loaded from languages.dat is not trimmed,
		/// so a replacement written as "Detection range: " keeps that trailing space, along with
		/// any spaces or tabs after the closing quote.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_ERFASSUNG = "_Vom Sensor gelesener Erfassungsbereich: ";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LESE_DATEN = "_Sensor verbunden, Lese Entfernungsdaten";

		/// <summary>
		/// Ends in a colon and a space like LS_ERFASSUNG. The same rule applies to keeping the
		/// trailing space in a translation.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_MANUELLE_SKALIERUNG = "_Manuelle Skalierung: ";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_VERBINDE_SENSOR = "_Verbinde Sensor";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_ABOUT_WIRD_ABGEFRAGT = "_Interface wird abgefragt";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LOGGING_SPEICHERN = "_Wollen sie die aufgezeichneten Daten speichern?";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_CSV_DATEIEN = "_CSV-Dateien";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LOG_AUS = "_Logging aus";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LOG_EIN = "_Logging ein";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LOG_LBL_EIN = "_Logging eingeschaltet";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_LOG_LBL_AUS = "_Logging ausgeschaltet";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_SKAL_AUTOMATISCH = "_Automatisch";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_SKAL_AUTO_TT = "_Automatische Skalierung";

		/// <summary>
		/// The number in this tooltip is only text. Nothing in this class links it to a scaling
		/// limit elsewhere.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_SKAL_MANU_TT = "_Manuelle Skalierung, 65535mm max";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_START = "_Start";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_STOP = "_Stop";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String LS_VERBINDEN = "_Verbinden";

		#endregion

		#region Fenster fuer About von Continous Line Recorder

		/// <summary>
		/// Texts for the line recorder's about window. ABOUT_GERAET_WIRD_ABGEFRAGT and
		/// LS_ABOUT_WIRD_ABGEFRAGT are different keys with different defaults.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_GERAET_WIRD_ABGEFRAGT = "_Gerät wird abgefragt";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_GERAETINFO = "_Geräteinformationen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_GERAETBESCHREIBUNG = "_Gerätebeschreibung";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_USB_PRODUCT = "_USB - Product ID";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_USB_VENDOR = "_USB - Vendor ID";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_SOFTWAREINFO = "_Softwareinformationen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_AUTOR = "_Autor";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_BUILD_REV = "_Build-Revision";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ABOUT_VERSION = "_Version";

		#endregion

        #region Druckausgabe

		/// <summary>
		/// Print output texts. PRINT_JA and PRINT_NEIN are single words and are replaced like any
		/// other entry.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_HEAD = "_PXProg - Sensor-Parameterdatei";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_DATUM = "_Datum";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_SENSOR = "_Sensor";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_SENSORID = "_Sensor-ID";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_EINSTELLUNG = "_Einstellung";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_MOEGL_EINSTELLUNG = "_Mögliche Einstellungen";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_BENUTZER_PROGBAR = "_Durch Benutzer einstellbar";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_JA = "_Ja";

		[System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_NEIN = "_Nein";

        /// <summary>
        /// The comma in this question is ordinary text. Only the separator between key and text and
        /// the double quotes are handled specially when loading.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public static String PRINT_FEHLER_ANZEIGEN = "_Beim anzeigen der druckbaren Datei ist ein Fehler aufgetreten, wollen Sie die Datei abspeichern?";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_ECHO_TELEGRAMME = "_Verfügbare Echo-Telegramme";

        /// <summary>
        /// The PRINT_ echo names are uppercase in their defaults. A translation replaces them as
        /// given, with no case change applied.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_MESSWERT = "_MESSWERT";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_ECHO1 = "_ECHO1";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_ECHO3 = "_ECHO3";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_ECHO5 = "_ECHO5";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_SENSORSTATUS = "_Sensorstatus";

        [System.Reflection.Obfuscation(Exclude=true)]
        public static String PRINT_ANZAHL_LEDS = "_Anzahl Led's";

		#endregion


		#region Fehlertexte
		
		/// <summary>
		/// Error texts. ERROR_NO_ERROR, ERROR_OBJ_NONE and STATUS_KEIN_FEHLER are three separate
		/// keys for similar meanings.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_NO_ERROR         = "_Alles OK";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_KEINE_IRVERBINDUNG  = "_Keine IR-Verbindung zum Sensor";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_UNBEK_REPORTTYP  = "_Unbekannter Reporttyp";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_KOMM_NICHT_AUSFUHRBAR  = "_Kommando derzeit nicht ausführbar";
			
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_SENSOR_NICHT_OFFEN = "_Sensor nicht verbunden, Open-Kommando ausführen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_ANZAHL          = "_Die gelesene Anzahl an Bytes entspricht nicht der erwarteten Anzahl";

		/// <summary>
		/// The three seconds appear only in this text. Nothing in this class ties the message to a
		/// timeout value, so changing one does not change the other.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_JOB_TIMEOUT     = "_Das Timeout von 3sek für einen Job wurde überschritten";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_INTERFACE       = "_Das Interface ist nicht angeschlossen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_INTERNAL        = "_Interner Fehler: Bitte das Programm neu starten";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_FILENOTFOUND    = "_Datei wurde nicht gefunden";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_IPC             = "_Schwerer interner Programmfehler, starten Sie das Programm neu";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_KEINE_ANTWORT   = "_Keine Antwort vom Interface";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_XML_EINTRAG = "_In der Sensorbeschreibungsdatei wurde ein notwendiger Eintrag nicht gefunden";

		/// <summary>
		/// Same default as STATUS_KEIN_FEHLER, but translated independently.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_NONE		= "_Kein Fehler";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_TIMEOUT  = "_Keine Übertragung zustande gekommen";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_UNDERFLOW = "_Telegramm war zu kurz";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_OVERFLOW = "_Telegramm war zu lang";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_SESSION = "_SessionID war nicht korrekt";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_CRC = "_CRC Fehler";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_UNKNOWN = "_Objekt ist nicht bekannt";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_NO_READ = "_Objekt kann nicht gelesen werden";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_NO_WRITE = "_Objekt kann nicht geschrieben werden";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_PARAM_UNDERFLOW = "_Wert für Objekt zu klein";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_PARAM_OVERFLOW = "_Wert für Objekt zu gross";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String ERROR_OBJ_CLOCK = "_Takt Fehler";

		#endregion


		#endregion

		#region Expert Strings
		/// <summary>
		/// Expert strings. Values may start with a digit after the underscore; in languages.dat the
		/// key is still the field name, and the text follows after spaces or tabs.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_20MA="_20mA";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_4MA="_4mA";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_ABGLEICH="_Abgleich";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_FEHLERSTATUS="_Fehlerstatus";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_FLASH="_Flash";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_FREQU="_Frequenz";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_HWTEST="_Hardwaretest";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_IMAX="_Max Strom";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_PT1LPT2R="_Poti 1 L - Poti 2 R";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_PT1RPT2L="_Poti 1 R - Poti 2 L";
		
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_QUARTZ="_Quartz";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_RAUSCHEN="_Rauschen";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_TEMP="_Temp";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_TEMPERR="_Temp Fühler";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_TEMPMAX="_Temp Max";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_TEMPMIN="_Temp Min";

		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_WANDLER="_Wandler";

		/// <summary>
		/// The last text field. Any public field added to this class is picked up by Changetext
		/// automatically, because the lookup lists the fields by reflection.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		public static String EXP_AUSLESEN="_Auslesen";

		#endregion
		
		#region special methodes

		// constructur
		//------------
		private Lang() { LoadFile(); }

		// set language
		//-------------
		public static void SetLanguages()
		{
			// Building the instance already runs LoadFile once through the constructor, so every
			// entry in languages.dat is applied before the assignment to l completes.
			l = new Lang();
			// Reads languages.dat a second time on the same instance. Since the values go into
			// static fields, the outcome matches the first read unless the file changed in
			// between.
			l.LoadFile();
		}

		// translate XML txt
		//------------------
		public static string TranslateXML ( string xml_txt )
		{
			// s is the working copy, and every line of sensortext.dat rewrites it in turn, so
			// later lines see the output of earlier ones. With the lines A;B and then B;C, a
			// standalone A ends up as C.
			string s = xml_txt;
			// Key and text are separated by the first semicolon only, so the text itself may
			// contain more semicolons.
			char[] delimiterChars = {';'};

			// read the sensortext.dat
			//------------------------
			try
			{
				// The file is opened again on every call and looked up beside the executable,
				// through Application.StartupPath, not in the working directory. If it is missing
				// or cannot be opened, the outer catch logs it and the input comes back unchanged.
				string path = Path.Combine(Application.StartupPath, "sensortext.dat");
				// Read as UTF-16 little-endian unless the file starts with a byte order mark for
				// another encoding, which this StreamReader constructor honours.
				StreamReader sf = new StreamReader(path, Encoding.Unicode);

				// for each line
				//--------------
				while (sf.EndOfStream == false)
				{
					// ReadLine strips the line end, so keys and texts never contain a newline.
					string linebuff = sf.ReadLine();

					// Blank lines and lines starting with // are skipped. A line of only spaces
					// passes this test but splits into one part, so the two-part check below drops
					// it.
					if ((linebuff == "") || (linebuff.StartsWith("//")))
						continue;

					// An error on one line is logged and the loop goes on with the next, so one
					// bad line does not stop the rest from being applied. A null xml_txt makes
					// every Replace throw here, so it comes back null with one log line per entry.
					try
					{
						// Empty parts are dropped, so a line like Key; with nothing after the
						// semicolon, or ;Text with nothing before it, gives one part and is
						// skipped.
						string[] words = linebuff.Split(delimiterChars, 2, StringSplitOptions.RemoveEmptyEntries);
						
						// not valid => next
						if (words.Length != 2)
							continue;

						string type = words[0];
						string text = words[1];

						// Spaces and tabs around each part are trimmed, so "Abstand" ; "Distance"
						// and Abstand;Distance give the same pair.
						type = type.Trim();
						text = text.Trim();

						// All double quotes are removed, including any inside the text. A text
						// that was only "" becomes empty, and the key is then replaced by nothing
						// while the delimiters around it stay.
						type = type.Replace("\"","");
						text = text.Replace("\"","");

						// check if the type shows up in the txt
						//--------------------------------------
						if (type.Length > 0)
						{
							// replace the xml item
							//---------------------
							s = s.Replace(	'\n'+type+'\n',	'\n'+text+'\n');
							// These two-sided forms change the key only where a newline, tab or
							// space stands on both sides, so it must be a separate word. With key
							// Ein, "a Ein b" changes but "a Einstellung b" does not.
							s = s.Replace(	'\n'+type+'\t',	'\n'+text+'\t');
							s = s.Replace(	'\n'+type+' ',	'\n'+text+' ');

							// The order of these calls matters only when one replacement's output
							// creates a new match for a later form. Each Replace works on the
							// result of the previous one.
							s = s.Replace(	'\t'+type+'\n',	'\t'+text+'\n');
							s = s.Replace(	'\t'+type+'\t',	'\t'+text+'\t');
							s = s.Replace(	'\t'+type+' ',	'\t'+text+' ');

							// A key that appears twice in a row with a single space between them
							// shares that space with both matches. Replace scans left to right
							// without overlap, so only the first of the two is caught by the
							// space-space form.
							s = s.Replace(	' '+type+'\n',	' '+text+'\n');
							s = s.Replace(	' '+type+'\t',	' '+text+'\t');
							s = s.Replace(	' '+type+' ',	' '+text+' ');

							// The remaining five forms check one side only: '(' before the key, or
							// ')', ':', ';' or a newline after it. That is how a key at the very
							// start or end of the string, or inside parentheses, gets translated.
							s = s.Replace(	'('+type,		'('+text);
							s = s.Replace(	type+')',		text+')');
							s = s.Replace(	type+':',		text+':');
							s = s.Replace(	type+';',		text+';');
							// Also catches a key at the very start of the string that is followed
							// by a newline, which none of the two-sided forms can reach.
							s = s.Replace(	type+'\n',		text+'\n');
						}
					}
					catch(Exception exc)
					{
						// Fehler bei read string
						PXDebug.WriteLine("Fehler bei XML string swap: " + exc.Message);
					}
				}
				// Reached only when the whole file was read. An exception thrown outside the
				// per-line try jumps to the outer catch, and s keeps the replacements already
				// made.
				sf.Close();

			}
			catch(Exception exc)
			{
				// Fehler bei open file
				PXDebug.WriteLine("Fehler bei sensortext.dat: " + exc.Message);
			}
			// Returns the input unchanged when the file could not be opened or held no usable
			// lines.
			return s;
		}		

		// try to load the language file
		//-------------------------------
 		private bool LoadFile()
		{
			// A failure in opening or reading lands in the catch and is logged. Each field then
			// keeps the value it had before, which is its default or a value from an earlier load.
			// Returns true after a complete read and false otherwise.
			try
			{	
				
				// Looked up beside the executable, not in the working directory.
				string path = Path.Combine(Application.StartupPath, "languages.dat");
				// Same encoding rule as sensortext.dat: UTF-16 little-endian unless a byte order
				// mark says otherwise.
				file = new StreamReader(path, Encoding.Unicode);
				Changetext();
				file.Close();
				return true;
			}
			catch(Exception exc)
			{
				// Fehler bei open file
				PXDebug.WriteLine("Fehler bei languages.dat: " + exc.Message);
			}
			// Reached only through the catch, meaning the file was missing, unreadable or failed
			// part way.
			return false;
		}

		// change all strings for the selected language
		//---------------------------------------------
		private void Changetext()
		{
			// get the fields of this class
			//-----------------------------
			System.Reflection.FieldInfo[] field = this.GetType().GetFields();
			
			// empty lines and tabs, spaces
			//-----------------------------
			char[] delimiterChars = {' ','\t'};

			// for all lines 
			//--------------
			while (file.EndOfStream == false)
			{
				// Lines are applied in file order, so if a key appears twice, the later non-empty
				// text wins.
				string linebuff = file.ReadLine();
				
				// Only truly empty lines are skipped here; there is no comment syntax. A line
				// starting with // forms a key that matches no field and so changes nothing, and a
				// line of only spaces splits into no parts and fails the two-part check.
				if (linebuff != "")
				{
					// An exception on one line is logged and the loop moves on, so the remaining
					// entries are still applied.
					try
					{
						// Splits at spaces or tabs into at most two parts: the key, and the rest
						// of the line as text. A key with nothing after it gives one part and is
						// skipped.
						string[] words = linebuff.Split(delimiterChars,2, StringSplitOptions.RemoveEmptyEntries);
						
						if (words.Length != 2) 
							continue;
						
						// The key is neither trimmed nor stripped of quotes. A quoted key such as
						// "MENU_DATEI" therefore matches no field.
						string type = words[0];
						// The text is not trimmed, so spaces after the closing quote, and any
						// inside the quotes, stay part of the value.
						string text = words[1];
						
						// remove the "
						text = text.Replace("\"","");

						// look for the current variable
						//------------------------------
						foreach (System.Reflection.FieldInfo f in field)
						{
							// have we found the class var to the string
							if (f.Name == type)
							{
								// yes, set everything between ""
								//-------------------------------
								if (text != "")
									f.SetValue(this,text);
								
								// Field names are unique, so the search stops at the first hit.
								// GetFields without arguments lists public fields only, static
								// ones included, so the private l and file can never be
								// overwritten from the file. For a static field, SetValue ignores
								// the instance argument, so the text is seen by every reader of
								// Lang.
								break;
							}
						}
					}
					catch(Exception exc)
					{
						// Fehler bei read string
						PXDebug.WriteLine("Fehler im Sprachenteil: " + exc.Message);
					}
				}
			}
		}
		#endregion special methodes

	}
}
