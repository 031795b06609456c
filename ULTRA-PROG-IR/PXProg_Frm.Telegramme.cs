/*
 * Handles the sensor replies for this form and shows the about box. InitFuncArrays fills dispatch
 * tables of handlers that all share the signature (received, timestamp, dTimeDiff), and the
 * position of a handler in its table selects it. Most handlers use the length of received to tell
 * a full data reply from a one-byte acknowledgement, whose bit 7 marks a failure.
 * Write-then-verify runs through the shared doVerify and verifyRunning flags. A good
 * acknowledgement with doVerify set raises verifyRunning and reads the same register back, and the
 * next data reply is compared with verifyData instead of being stored in xmlSensor. Measurement
 * handlers decode little-endian values and status bits into fields and pass them to
 * sensorViewPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using GalveRix.UsrCtrls.SensorView;

using GalveRix.Properties;

namespace GalveRix
{
	public partial class PXProg_Frm : System.Windows.Forms.Form
	{
		private void ShowAboutBox() {

			// Reads the attributes from the running assembly; each one is matched by its type name
			// in the loop below.
			Assembly Asm = Assembly.GetExecutingAssembly();
			object[] attr = Asm.GetCustomAttributes(false);

			string text = string.Empty;

			// The device section is added only when a device name is known; the product and vendor
			// lines are each left out when their value is empty.
			if (pxprog_device_name != "" ) {
				text +=  Lang.ABOUT_GERAETINFO + ": \n";
				text += Lang.ABOUT_GERAETBESCHREIBUNG + ": " + pxprog_device_name + "\n";
				text += pxprog_device_version_id + "\n";

				text += (pxprog_device_product_id != "" ? Lang.ABOUT_USB_PRODUCT + ": " + pxprog_device_product_id + "\n" : "");
				text += (pxprog_device_vendor_id != ""  ? Lang.ABOUT_USB_VENDOR  + ": " + pxprog_device_vendor_id  + "\n" : "");

				text += "\n" + Lang.ABOUT_SOFTWAREINFO + ": \n";
			}

			string title = string.Empty;
			string description = string.Empty;
			string company = string.Empty;
			string copyright = string.Empty;
			string addinfo = "";
			string libversions = "";
			string versionstr;

			versionstr = Lang.ABOUT_VERSION + ": 1.07.0.0\n";

			foreach( object obj in attr ) {
				switch( obj.GetType().Name ) {
					case "AssemblyTitleAttribute":
						title = ((AssemblyTitleAttribute)obj).Title + "\n";
						title += versionstr;
						break;
					case "AssemblyDescriptionAttribute":
						description = ((AssemblyDescriptionAttribute)obj).Description + "\n";
						break;
					case "AssemblyCompanyAttribute":
						company = ((AssemblyCompanyAttribute)obj).Company + "\n";
						break;
					case "AssemblyCopyrightAttribute":
						copyright = ((AssemblyCopyrightAttribute)obj).Copyright + "\n";
						break;
					default:
						break;
				}
			}
			text += title + libversions + description + addinfo + company + copyright;
			about.ShowText( text );
		}

		/// <summary>
		/// Each table is built as a local array, then copied into its field array of the same
		/// length. Table sizes: 16 operating-system entries, 4 measurement, 16 sensor-parameter, 17
		/// output, 6 input and 3 status entries.
		/// </summary>
		private void InitFuncArrays() {

			// Slot 8 is the sensor-id reply, 11 calibrate, 12 factory default, 14 error; every
			// other slot is a no-op, so replies at those positions are dropped.
			FunctPtrDel[] Func_Betriebssystem = {		On_Nop,	On_Nop,	On_Nop,	On_Nop,	On_Nop,	On_Nop,	On_Nop,	On_Nop,
														On_SensorID,	On_Nop,	On_Nop,	On_Calibrate,	On_FactoryDefault,	On_Nop,	On_Error,	On_Nop,	};

			Func_BetriebssystemArr = new FunctPtrDel[Func_Betriebssystem.Length];
			Func_Betriebssystem.CopyTo(Func_BetriebssystemArr, 0);

			FunctPtrDel[] Func_Messwerte = {			On_Messwert, On_Echo1, On_Echo3, On_Echo5 };

			Func_MesswerteArr = new FunctPtrDel[Func_Messwerte.Length];
			Func_Messwerte.CopyTo(Func_MesswerteArr, 0);

			// Slot order matters for the sensor-parameter handlers: On_Funkt_Messung at 0 reads
			// back register 0x20, and the capture start and end handlers at 2 and 3 read back 0x22
			// and 0x23.
			FunctPtrDel[] Func_Sensorparam = {			On_Funkt_Messung, On_Nop, On_ErfassungAnfang, On_ErfassungEnde,
														On_Blindbereich1Anfang, On_Blindbereich1Ende, On_Blindbereich2Anfang, On_Blindbereich2Ende,
														On_Zykluszeit,	On_Filtertiefe,	On_EchoToleranz,	On_EchoAmplitudeMin,
														On_EchoBreiteMin, On_EchoAmplitudeAlarm, On_Sonderfunktion, On_Schallkeule	};

			Func_SensorparamArr = new FunctPtrDel[Func_Sensorparam.Length];
			Func_Sensorparam.CopyTo(Func_SensorparamArr, 0);

			FunctPtrDel[] Func_Ausgangsverhalten = {	On_ID_Schalt, On_Funkt_Hysterese, On_S1_SP1, On_S1_SP1_Hysterese, On_S1_SP2,
														On_S1_SP2_Hysterese, On_S2_SP1, On_S2_SP1_Hysterese, On_S2_SP2,
														On_S2_SP2_Hysterese,	On_S1_VZE,	On_S1_VZA,	On_S2_VZE, On_S2_VZA,
														On_ID_Analog, On_Messbereich_Anfang, On_Messbereich_Ende }	;

			Func_AusgangsverhaltenArr = new FunctPtrDel[Func_Ausgangsverhalten.Length];
			Func_Ausgangsverhalten.CopyTo(Func_AusgangsverhaltenArr, 0);

			FunctPtrDel[] Func_Eingangsverhalten = {	On_Funkt_XI,	On_Sync_Adresse, On_Sync_Anzahl, On_Funkt_Poti,	
														On_Einstellbereich_Anfang,	On_Einstellbereich_Ende }	;

			Func_EingangsverhaltenArr = new FunctPtrDel[Func_Eingangsverhalten.Length];
			Func_Eingangsverhalten.CopyTo(Func_EingangsverhaltenArr, 0);

			FunctPtrDel[] Func_Statusregister = {	On_Status_Messung,	On_Status_Abgleich,	On_Status_Fehler }	;
			Func_StatusregisterArr = new FunctPtrDel[Func_Statusregister.Length];
			Func_Statusregister.CopyTo(Func_StatusregisterArr, 0);
		}

		/// <summary>
		/// Shared error path. Clearing both verify flags means the next data reply is stored as a
		/// current value, not compared with verifyData. Pending queued requests are dropped before
		/// gwObj_ReadError is called.
		/// </summary>
		private void handle_error() {
			QueueClear();

			doVerify = false;
			verifyRunning = false;

			gwObj_ReadError();
		}

		// no operation
		private void On_Nop(byte[] received, int timestamp, double dTimeDiff) {}

		// READING: sensor id
		private void On_SensorID(byte[] received, int timestamp, double dTimeDiff) {

			string Param = Lang.IR_SENSOR_ID;

			// An 8-byte reply carries the identification in bytes 1 to 6. A one-byte reply is a
			// read failure, and any other length is reported as an invalid byte count.
			if (received.Length == 8) {
				SensorID id = new SensorID();
				id.Bauform						= received[1];
                id.Wandler						= received[2];
				id.Schaltausgang				= received[3];
				id.Analogausgang				= received[4];
				id.HardwareAusgabestand			= received[5];
                id.FirmwareVersion              = received[6];

                AddTextOutput(Lang.GELESEN + ": " + Param + ": " + id.ToString());
			}
			else if (received.Length == 1) {
				handle_error();
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_LESEN_VON + " " + Param);
			}
			else {
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + Param + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
			}
		}

		private void On_Calibrate(byte[] received, int timestamp, double dTimeDiff) {

		}

		// factory default
		private void On_FactoryDefault(byte[] received, int timestamp, double dTimeDiff) {
			// Only a one-byte acknowledgement is handled; replies of any other length are ignored
			// without output. On success the sensor is read again through ReadSensor, with a wait
			// message.
			if (received.Length == 1) {
				if ((received[0] & 0x80) > 0) {
					// error flag set, an error occured
					handle_error();
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_WERKSEINSTELLUNG);
				} else {
					// factory default successfull
					ReadSensor(Lang.WERKSEINSTELLUNG_HERGESTELLT + "\n" + Lang.LESE_SENS_BITTE_WARTEN);
				}
			}
		}

		private void On_Error(byte[] received, int timestamp, double dTimeDiff) {

			// Ignored while linienschreiber is set, so the queue and the menu item stay as they
			// are.
			if (linienschreiber)
				return;

			QueueClear();
			menu_Extras_MesswertTelegramme.Enabled = true;

			// A 9-byte reply holds the error code in byte 1 and three 16-bit counters in bytes 2
			// to 7, each with the low byte at the lower index. Codes 6 to 15 and codes not listed
			// leave errText empty.
			if (received.Length == 9) {
				string errText = "";
				switch (received[1]) {
					case 0:
						errText = ErrorDescription.GetDescription(Error.NoError);
						break;
					case 1:
						errText = ErrorDescription.GetDescription(Error.BadInitializationEepromMemoryOverride);
						break;
					case 2:
						errText = ErrorDescription.GetDescription(Error.BadCalibrationEepromMemoryOverride);
						break;
					case 3:
						errText = ErrorDescription.GetDescription(Error.ApplicationCRCFailed);
						break;
					case 4:
						errText = ErrorDescription.GetDescription(Error.FirmwareWatchdogReset);
						break;
					case 5:
						errText = ErrorDescription.GetDescription(Error.SensorHardwareMalfunction);
						break;
					case 16:
						errText = ErrorDescription.GetDescription(Error.UartFramingError);
						break;
					case 17:
						errText = ErrorDescription.GetDescription(Error.UartOverrrunError);
						break;
					case 18:
						errText = ErrorDescription.GetDescription(Error.UartParityErr);
						break;
					case 19:
						errText = ErrorDescription.GetDescription(Error.GwTransmissionReconnect);
						break;
					case 20:
						errText = ErrorDescription.GetDescription(Error.GwTransmissionCRCFailed);
						break;
					case 50:
						errText = ErrorDescription.GetDescription(Error.GwStartOfFrameMissing);
						break;
					case 6:
						break;
					case 7:
						break;
					case 8:
						break;
					case 9:
						break;
					case 10:
						break;
					case 11:
						break;
					case 12:
						break;
					case 13:
						break;
					case 14:
						break;
					case 15:
						break;
				}

				MyUInt16 ReconnectCounter = new MyUInt16();
				ReconnectCounter.SetHiByte(received[3]);
				ReconnectCounter.SetLoByte(received[2]);
				MyUInt16 RXTXSuccessfullCounter = new MyUInt16();
				RXTXSuccessfullCounter.SetLoByte(received[4]);
				RXTXSuccessfullCounter.SetHiByte(received[5]);
				MyUInt16 RXTXFailCounter = new MyUInt16();
				RXTXFailCounter.SetLoByte(received[6]);
				RXTXFailCounter.SetHiByte(received[7]);

				// With ErrorRead false, only the error text is shown; with it true, the stored
				// error is shown together with the reconnect, good and failed transfer counters.
				if(!ErrorRead) {
					AddTextOutput(TextOutputSeverity.Error, errText);
				} else {
					string msg = Lang.GESPEICHERTER_FEHLER + ": " + errText + "\n\t" +
						Lang.IR_RECONNECT + ": " + ReconnectCounter.ToString() +  "\n\t" +
						Lang.IR_RXTXGOOD + ": " + RXTXSuccessfullCounter.ToString() +  "\n\t" +
						Lang.IR_RXTXBAD + ": " + RXTXFailCounter.ToString();
					AddTextOutput(msg);
				}
			} else if(received.Length == 1) {
				// A one-byte reply to the error request is reported as the error having been
				// reset.
				AddTextOutput(Lang.FEHLER_ZURUECKGESETZT);
			}

			// Reset after every reply of any length, so one ErrorRead request affects only the
			// next error reply.
			ErrorRead = false;
		}

		// measurement value
		private void On_Messwert(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			// Only a 7-byte reply is decoded; other lengths are dropped. Example:
			// received[1]=0x34, received[2]=0x12 gives messwert 0x1234 = 4660.
			if (received.Length == 7) {
				onlinePotiMESSPending = 0;

				messwert		= (ushort)((received[2] << 8) | received[1]);
				ampli1			= received[3];
				// Status byte layout: bits 0-1 led1, bits 2-3 led2, bit 6 object in blind zone,
				// bit 7 sensor error. Example: 0xC5 gives led1=1, led2=1, blind zone true, error
				// true.
				led1			= (ushort)(received[4] & 0x03);			// Bit0 und Bit1
				led2			= (ushort)((received[4] >> 2) & 0x03);	// Bit2 und Bit3
				objektInBlindzone = ((received[4] >> 6) & 0x01) == 1;	// Bit6
				sensorStatusFehler = ((received[4] >> 7) & 0x01) == 1;	// Bit7

				byte Profile = received[5];

				// On a sensor error the gateway object is closed and the connection state is
				// reset. The return skips SetEchoData, so the panel keeps its last data.
				if (sensorStatusFehler) {
					pxprog_lib.PXPROG_GwObj_Close();
					resetOnIRConnectionLost();
					AddTextOutput(TextOutputSeverity.Error, Lang.STATUS_SENSORFEHLER);
                    return;
				} 
				sensorViewPanel.SetEchoData(messwert, ampli1, Profile, objektInBlindzone, led1, led2);
			}
		}

		// echo 1
		private void On_Echo1(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			// A 10-byte reply: echo distance in bytes 1-2 (low first), width 3, amplitude 4, noise
			// 5, temperature 6, status 7, profile 8.
			if (received.Length == 10) {
				echo1			= (ushort)((received[2] << 8) | received[1]);
				echobreite1		= received[3];
				ampli1			= received[4];
				rauschpegel		= received[5];
				temperatur		= received[6];
				led1			= (ushort)((received[7] & 3) >> 0);		// Bit0 und Bit1
				led2			= (ushort)(((received[7] >> 2) & 3));	// Bit2 und Bit3

                objektInBlindzone = ((received[7] >> 6) & 1) == 1;		// Bit6
				sensorStatusFehler = ((received[7] >> 7) & 1) == 1;		// Bit7

				byte Profile = received[8];

				// On a sensor error the gateway is closed, the distance view and its toolbar
				// button are switched off and collecting stops, before the panel is updated.
				if (sensorStatusFehler) {
					pxprog_lib.PXPROG_GwObj_Close();
					doVerify = true;
					sensorViewPanel.ShowDistance = false;
					collector = Collector.None;
					tsb_Abstand.Checked = false;
					AddTextOutput(TextOutputSeverity.Error, Lang.STATUS_SENSORFEHLER);
					return;
				}
				sensorViewPanel.SetEchoData(echo1, echobreite1, ampli1, rauschpegel, temperatur, Profile, objektInBlindzone, led1, led2);
			}
		}

		// echo 1 ... 3
		private void On_Echo3(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			// An 18-byte reply holds three 4-byte echo groups (distance low and high, width,
			// amplitude) at offsets 1, 5 and 9, then noise 13, temperature 14, status 15 and
			// profile 16.
			if (received.Length == 18) {
				echo1			= (ushort)((received[2] << 8) | received[1]);
				echobreite1		= received[3];
				ampli1			= received[4];
				echo2			= (ushort)((received[6] << 8) | received[5]);
				echobreite2		= received[7];
				ampli2			= received[8];
				echo3			= (ushort)((received[10] << 8) | received[9]);
				echobreite3		= received[11];
				ampli3			= received[12];
				rauschpegel		= received[13];
				temperatur		= received[14];
				led1			= (ushort)((received[15] & 3) >> 0);		// Bit0 und Bit1
				led2			= (ushort)(((received[15] >> 2) & 3));		// Bit2 und Bit3
				objektInBlindzone = ((received[15] >> 6) & 1) == 1;			// Bit6
				sensorStatusFehler = ((received[15] >> 7) & 1) == 1;		// Bit7

				byte Profile = received[16];

				if (sensorStatusFehler) {
					pxprog_lib.PXPROG_GwObj_Close();
					doVerify = true;
					sensorViewPanel.ShowDistance = false;
					collector = Collector.None;
					tsb_Abstand.Checked = false;
					AddTextOutput(TextOutputSeverity.Error, Lang.STATUS_SENSORFEHLER);
					return;
				}
				sensorViewPanel.SetEchoData(echo1, echobreite1, ampli1, echo2, echobreite2, ampli2, echo3, echobreite3, ampli3, rauschpegel, temperatur, Profile, objektInBlindzone, led1, led2);
			}
		}

		// echo 1 ... 5
		private void On_Echo5(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			// A 26-byte reply holds five 4-byte echo groups at offsets 1, 5, 9, 13 and 17, then
			// noise 21, temperature 22, status 23 and profile 24. The status bits are the same as
			// in On_Echo1.
			if (received.Length == 26) {
				echo1			= (ushort)((received[2] << 8) | received[1]);
				echobreite1		= received[3];
				ampli1			= received[4];
				echo2			= (ushort)((received[6] << 8) | received[5]);
				echobreite2		= received[7];
				ampli2			= received[8];
				echo3			= (ushort)((received[10] << 8) | received[9]);
				echobreite3		= received[11];
				ampli3			= received[12];
				echo4			= (ushort)((received[14] << 8) | received[13]);
				echobreite4		= received[15];
				ampli4			= received[16];
				echo5			= (ushort)((received[18] << 8) | received[17]);
				echobreite5		= received[19];
				ampli5			= received[20];
				rauschpegel		= received[21];
				temperatur		= received[22];
				led1			= (ushort)((received[23] & 3) >> 0);		// Bit0 und Bit1
				led2			= (ushort)(((received[23] >> 2) & 3));		// Bit2 und Bit3
				objektInBlindzone = ((received[23] >> 6) & 1) == 1;			// Bit6
				sensorStatusFehler = ((received[23] >> 7) & 1) == 1;		// Bit7
				byte Profile = received[24];

				if (sensorStatusFehler) {
					pxprog_lib.PXPROG_GwObj_Close();
					doVerify = true;
					sensorViewPanel.ShowDistance = false;
					collector = Collector.None;
					tsb_Abstand.Checked = false;
					AddTextOutput(TextOutputSeverity.Error, Lang.STATUS_SENSORFEHLER);
					return;
				}
				sensorViewPanel.SetEchoData(echo1, echobreite1, ampli1, echo2, echobreite2, ampli2, echo3, echobreite3, ampli3, echo4, echobreite4, ampli4, echo5, echobreite5, ampli5, rauschpegel, temperatur, Profile, objektInBlindzone, led1, led2);
			}
		}

		// messfunktion
		private void On_Funkt_Messung(byte[] received, int timestamp, double dTimeDiff) {

			string Param = Lang.MESSFUNKTION;
			bool FoundReverse = false;

			// A 3-byte reply carries the function byte in received[1]. Example 0xAB: bit 7 set
			// gives temperature compensation on, bits 5-6 give method 1, bit 3 gives filtering on,
			// bits 0-2 give mode 3.
			if (received.Length == 3) {

				messfunkt_tempkomp				= ((received[1] >> 7) > 0) ? true : false;			// Bit7: Temperaturkompensation an/aus
				messfunkt_auswertemethode		= (byte) ((received[1] >> 5) & 0x3);				// Bit5 & Bit6: Auswertemethode
				messfunkt_messwertfilterung		= (((received[1] >> 3) & 0x01) > 0) ? true : false;	// Bit3: Messwertfilterung
				messfunkt_betriebsart			= (byte) (received[1] & 0x7);						// Bit0 ... Bit2: Betriebsart

				AddTextOutput(Lang.GELESEN + ": " + Param + string.Format(": 0x{0:x}", received[1]));

				// Outside verification the operating mode is always written to the model.
				// Temperature compensation, evaluation method and filtering are written only when
				// the matching getter on xmlSensor returns true.
				if (!verifyRunning) {

					bool bOK = false;
					List<string> methods = new List<string>();
					bool filter = false;
					List<string> modes = new List<string>();
					string current = "";

					xmlSensor.SetBetriebsartAktiv(Helper.GetBetriebsartFromByte(received[1]));

					if(xmlSensor.GetTempKomp(ref FoundReverse, ref bOK))
					{
						xmlSensor.SetTempKomp(messfunkt_tempkomp);
					}

					if(xmlSensor.GetAuswertemethode(ref modes, ref current, ref bOK))
					{
						xmlSensor.SetAuswerteMethodeAktive(Helper.GetAuswertemethodeFromByte(received[1]));
					}

					if(xmlSensor.GetMesswertfilterung(ref filter, ref bOK))
					{
						xmlSensor.SetMesswertfilterung(messfunkt_messwertfilterung);
					}
				} else {
					verifyRunning = false;
					doVerify = false;
					// Verification compares only the single function byte with verifyData[0] and
					// then clears both flags.
					if (received[1] == verifyData[0]) {
						AddTextOutput(Param + "; " + Lang.VER_ERFOLGREICH);
					} else {
						/* 2008-11-10: verify error => get actual and continue */
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, Param + ". " + Lang.VER_NICHT_ERFOLGREICH);

						bool bOK = false;
						List<string> methods = new List<string>();
						bool filter = false;
						List<string> modes = new List<string>();
						string current = "";

						xmlSensor.SetBetriebsartAktiv(Helper.GetBetriebsartFromByte(received[1]));

						if(xmlSensor.GetTempKomp(ref FoundReverse, ref bOK))
						{
							xmlSensor.SetTempKomp(messfunkt_tempkomp);
						}

						if(xmlSensor.GetAuswertemethode(ref modes, ref current, ref bOK))
						{
							xmlSensor.SetAuswerteMethodeAktive(Helper.GetAuswertemethodeFromByte(received[1]));
						}

						if(xmlSensor.GetMesswertfilterung(ref filter, ref bOK))
						{
							xmlSensor.SetMesswertfilterung(messfunkt_messwertfilterung);
						}
					}
				}	
			} else if (received.Length == 1) {
				// A set bit 7 in the acknowledgement means the write failed. handle_error ends any
				// verification, and register 0x20 is read again to show the current value.
				if ((received[0] & 0x80) > 0) {
					handle_error();
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + Param);
					gwObj_Read(0x20, 0x03);
				} else {
					// With doVerify set, verifyRunning is raised before the read-back, so the
					// 3-byte reply that follows goes to the comparison branch.
					if (doVerify) {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT + ". " +Lang.VER_LAEUFT);
						verifyRunning = true;
						pxprog_lib.PXPROG_GwObj_TXRX_Read(0x20, 0x03);
					} else {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT); 
					}
				}
			} else {
				// Any other length is treated as failed, and the register is read back to restore
				// the displayed value.
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + Param + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				gwObj_Read(0x20, 0x03);
			}
		}

		private void On_ErfassungAnfang(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			string Param = Lang.BLINDZONE;
			MinMaxDef MinMax = new MinMaxDef();
			bool bFound = false;

			// A 4-byte reply holds a 16-bit value in millimetres in bytes 1 (low) and 2 (high).
			// The value is stored as Actual in the min/max record read from xmlSensor, so its
			// limits are kept.
			if (received.Length == 4) {
				MyUInt16 erfreg = new MyUInt16();
				erfreg.SetHiByte(received[2]);
				erfreg.SetLoByte(received[1]);

				AddTextOutput(Lang.GELESEN + ": " + Param + ": " + Convert.ToString(erfreg) + " mm");

				if (!verifyRunning) {
					xmlSensor.GetBlindzone(ref MinMax, ref bFound);
					MinMax.Actual = erfreg;
					xmlSensor.SetBlindzone(MinMax);
				} else {
					verifyRunning = false;
					doVerify = false;

					// The expected value is rebuilt from verifyData with byte 0 as the low byte
					// and byte 1 as the high byte, matching the reply layout.
					MyUInt16 check = new MyUInt16();
					check.SetHiByte(verifyData[1]);
					check.SetLoByte(verifyData[0]);

					if( erfreg == check ) {
						AddTextOutput(Param + "; " + Lang.VER_ERFOLGREICH);
					} else {
						/* 2008-11-10: verify error => get actual and continue */
						QueueClear();
						AddTextOutput(TextOutputSeverity.Warning, Param + ". " + Lang.VER_NICHT_ERFOLGREICH);

						xmlSensor.GetBlindzone(ref MinMax, ref bFound);
						MinMax.Actual = erfreg;
						xmlSensor.SetBlindzone(MinMax);
					}
				}
			} else if (received.Length == 1) {
				// Failed acknowledgement: error output and handle_error, then register 0x22 is
				// read again with the 4-byte reply length this handler accepts.
				if ((received[0] & 0x80) > 0) {
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + Param);
					handle_error();
					gwObj_Read(0x22, 0x04);
				} else {
					// With doVerify set, verifyRunning is raised before the read-back of 0x22, so
					// the next 4-byte reply is compared with verifyData instead of being stored.
					if (doVerify) {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
						verifyRunning = true;
						pxprog_lib.PXPROG_GwObj_TXRX_Read(0x22, 0x04);
					} else {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT); 
					}
				}
			} else {
				QueueClear();
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + Param + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				gwObj_Read(0x22, 0x04);
			}
		}

		private void On_ErfassungEnde(byte[] received, int timestamp, double dTimeDiff) {

			if (linienschreiber)
				return;

			string Param = Lang.ERFASSUNGSBEREICH;
			MinMaxDef MinMax = new MinMaxDef();
			bool bFound = false;

			// Same scheme as On_ErfassungAnfang, but it works on the capture range in xmlSensor
			// and on register 0x23. A failed verification here is output with error severity.
			if (received.Length == 4) {
				MyUInt16 erfreg = new MyUInt16();
				erfreg.SetHiByte(received[2]);
				erfreg.SetLoByte(received[1]);

				AddTextOutput(Lang.GELESEN + ": " + Param + ": " + Convert.ToString(erfreg) + " mm");
				if (!verifyRunning) {
					xmlSensor.GetErfassungsbereich(ref MinMax, ref bFound);
					MinMax.Actual = erfreg;
					xmlSensor.SetErfassungsbereich(MinMax);
				} else {
					verifyRunning = false;
					doVerify = false;

					MyUInt16 check = new MyUInt16();
					check.SetHiByte(verifyData[1]);
					check.SetLoByte(verifyData[0]);

					if( erfreg == check ) {
						AddTextOutput(Param + "; " + Lang.VER_ERFOLGREICH);
					} else {
						/* 2008-11-10: verify error => get actual and continue */
						QueueClear();
						AddTextOutput(TextOutputSeverity.Error, Param + ". " + Lang.VER_NICHT_ERFOLGREICH);

						xmlSensor.GetErfassungsbereich(ref MinMax, ref bFound);
						MinMax.Actual = erfreg;
						xmlSensor.SetErfassungsbereich(MinMax);
					}
				}
			} else if (received.Length == 1) {
				// Failed acknowledgement: error output and handle_error, then register 0x23 is
				// read back to refresh the shown value.
				if ((received[0] & 0x80) > 0) {
					AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER_BEIM_PROG_VON + " " + Param);
					handle_error();
					gwObj_Read(0x23, 0x04);
				} else {
					if (doVerify) {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT + ". " + Lang.VER_LAEUFT);
						verifyRunning = true;
						pxprog_lib.PXPROG_GwObj_TXRX_Read(0x23, 0x04);
					} else {
						AddTextOutput(Param + " " + Lang.PROGRAMMIERT); 
					}
				}
			} else {
				// Unexpected length: reported as an invalid byte count, verification is stopped
				// through handle_error, and 0x23 is read again.
				AddTextOutput(TextOutputSeverity.Error, Lang.FEHLER + ": " + Param + "; " + Lang.UNGUELTIGE_ANZAHL_BYTES);
				handle_error();
				gwObj_Read(0x23, 0x04);
			}
		}
	}
}
