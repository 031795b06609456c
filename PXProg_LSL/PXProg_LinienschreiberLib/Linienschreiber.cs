/*
 * Shows measurement telegrams from a PXProg_Lib device as live traces on a line recorder, and
 * drives the connect, start, stop and logging steps around that display. The constructor
 * subscribes to the library's events, and most of the control's work happens in those handlers.
 * pxproglib_OnPXPROG_GwObj_TXRX is a small state machine in `state`: a range read in getRange sets
 * the axis scale and starts the collector, getData decodes each telegram into recorder channels,
 * and error decodes an error reply. Some scale settings and the rereadSensor flag are static, so
 * later instances of the control pick them up. ReleaseLibrary must be the way to discard the
 * control, because it removes every subscription before disposing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using GalveRix;
using About;
using System.Reflection;
using Recorder;

using System.Resources;

namespace PXProg_LinienschreiberLib
{
      public partial class UC_Linienschreiber : System.Windows.Forms.UserControl
      {
            /// <summary>
            /// True when collection was already running before this control was created; the
            /// formstarted state then switches straight to getData on the first telegram.
            /// </summary>
            private bool collRunning;
            /// <summary>
            /// Range handed in by the caller. Dividing it by 10 gives the cm figure shown in
            /// lbl_RangeText; values above 10 are applied in the constructor through erf_anpassen.
            /// </summary>
            private UInt16 erfassung;
            private bool expertmode;
            private bool irStatusOnStart;
            /// <summary>
            /// Form hosting this control; the File/Close and View menu handlers act on it directly.
            /// </summary>
            private Form parentForm;
            /// <summary>
            /// Set only by btn_Connect_Click, so a failed connect that the user asked for makes the
            /// "no hardware" message blink; each connect result clears it again.
            /// </summary>
            private bool btnConnectProof;
            private GalveRix.PXProg_Lib pxproglib;
            /// <summary>
            /// While true, the two blink timers keep restarting each other; ChangeMessageLabel sets
            /// it.
            /// </summary>
            private bool errorblink;
            /// <summary>
            /// Never assigned before the first telegram, so it starts at the enum's first member,
            /// formstarted.
            /// </summary>
            private PxState state;
            /// <summary>
            /// Marks that the gateway open was started by the Start button, so only that Open event
            /// goes on to read the range.
            /// </summary>
            private bool startReq;
            private About.AboutBox about;
            /// <summary>
            /// True after StartLogging; together with dataAvailable it decides whether saveLogging
            /// asks to save.
            /// </summary>
            private bool logging;
            /// <summary>
            /// Set by every getData telegram unless dataAvailableLock is on, so only real data
            /// triggers the save prompt.
            /// </summary>
            private bool dataAvailable;
            /// <summary>
            /// Set for 300 ms after a menu click that stops the collector, so late telegrams don't
            /// mark the fresh log as holding data.
            /// </summary>
            private bool dataAvailableLock;

            /// <summary>
            /// Static and returned by ReleaseLibrary. It is set when a sensor that was open at
            /// startup was closed or hit an error while this control ran.
            /// </summary>
            private static Boolean rereadSensor = false;
            /// <summary>
            /// float.MinValue means no range is known yet; tsBtn_AutomaticScale_Click skips
            /// rescaling in that case.
            /// </summary>
            private float sensorRange = float.MinValue;
            private String[] sensorParams = new String[5];

            /// <summary>
            /// Lets only the first instance keep the designer's scale settings; later instances
            /// restore the static ones below.
            /// </summary>
            private static bool s_FirstInstance = true;

            /// <summary>
            /// Static so the scale mode and manual value carry over to the next instance of the
            /// control.
            /// </summary>
            private static bool s_AutoScale = true;
            private static String s_ManualScaleValue = "50";

            /// <summary>
            /// Command and minimum telegram length passed to PXPROG_CollObj_Start. The length is
            /// also the shortest telegram getData will decode. These defaults match the Messwert
            /// menu entry that is checked in the designer.
            /// </summary>
            private byte collectorCommand = 0x10;
            private byte collectorExp = 0x07;
            
            /// <summary>
            /// Two one-shot timers that enable each other to make lbl_Message blink: 400 ms greyed,
            /// then 200 ms normal.
            /// </summary>
            System.Windows.Forms.Timer blinkerrorOn = new System.Windows.Forms.Timer();
            System.Windows.Forms.Timer blinkerrorOff = new System.Windows.Forms.Timer();

            /// <summary>
            /// Filled by the device, vendor and name info chain and shown in the about box.
            /// </summary>
            string pxprog_device_vendor_id = "";
            string pxprog_device_name = "";
            string pxprog_device_product_id = "";

            /// <summary>
            /// Five-second fallback for the about box if the device-name reply does not arrive; the
            /// name handler turns it off.
            /// </summary>
            System.Windows.Forms.Timer infoTimer = new System.Windows.Forms.Timer();
            /// <summary>
            /// 300 ms timer that clears dataAvailableLock again.
            /// </summary>
            System.Windows.Forms.Timer stuffClickedTimer = new System.Windows.Forms.Timer();

            /// <summary>
            /// States of the telegram handler; the order matters only because formstarted, as the
            /// first member, is the default.
            /// </summary>
            enum PxState
            {
                  formstarted,
                  error,
                  stopped,
                  getRange,
                  getData
            };

            /// <summary>
            /// Wires the control to the library instance and the host form, then sets the buttons
            /// and message from the current USB state. InitializeComponent has to run before
            /// SetText and any control access. The event handlers subscribed here are exactly those
            /// removed in ReleaseLibrary.
            /// </summary>
            public UC_Linienschreiber(GalveRix.PXProg_Lib lib, Form parent, bool coll, ushort erf, bool exp, String[] s_params)
            {
                //Set States
                collRunning = coll;
                erfassung = erf;
                expertmode = exp;
                pxproglib = lib;
                parentForm = parent;
                sensorParams = s_params;

                // Passed to the library; nothing else in this control reads it.
                pxproglib.WithWatchdog = true;

                this.Disposed += new EventHandler(this.UC_Linienschreiber_Disposed);

			InitializeComponent();
                
                SetText();
                
                //set all buttons to disabled
                btn_Start.Enabled = false;
                btn_Stop.Enabled = false;
                btn_Connect.Enabled = true;

                //Recorder
                lineRecorder.AddChannel(Lang.MESSWERT, "ampli1");
                // The recorder starts with the single channel used by command 0x10;
                // menu_Messwert_TelegramClicked rebuilds the channels when the telegram type
                // changes.
                lineRecorder.SetExpert(expertmode);

                blinkerrorOn.Interval = 400;
                blinkerrorOn.Tick += blinkerrorOn_Tick;
                blinkerrorOff.Tick += blinkerrorOff_Tick;
                blinkerrorOff.Interval = 200;
                
                // Positions lbl_Message once before any text is set; it depends on
                // label_ConnectionState and btn_Start having their final layout.
                CalcMessageTextMid(" ");
                
                //Event Hookup

                pxproglib.OnLibErrorOccured += pxproglib_OnLibErrorOccured;

                pxproglib.DeviceNotConnected += pxproglib_DeviceNotConnected;
                pxproglib.DeviceConnected += pxproglib_DeviceConnected;
                pxproglib.OnUSBDongleError += pxproglib_OnUSBDongleError;

                pxproglib.OnPXPROG_GwObj_Close += pxproglib_OnPXPROG_GwObj_Close;
                pxproglib.OnPXPROG_GwObj_Open += pxproglib_OnPXPROG_GwObj_Open;
                pxproglib.OnPXPROG_GwObj_TXRX += pxproglib_OnPXPROG_GwObj_TXRX;

                pxproglib.OnUSBPXP_SysObj_Device += new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_DeviceDel(pxproglib_OnUSBPXP_SysObj_Device);
                pxproglib.OnUSBPXP_SysObj_Vendor += new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_VendorDel(pxproglib_OnUSBPXP_SysObj_Vendor);
                pxproglib.OnUSBPXP_SysObj_Version += new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_VersionDel(pxproglib_OnUSBPXP_SysObj_Version);
                pxproglib.OnUSBPXP_SysObj_Name += new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_NameDel(pxproglib_OnUSBPXP_SysObj_Name);

			pxproglib.OnPXPROG_CollObj_Stop += pxproglib_OnPXPROG_CollObj_Stop;
                
                // Buttons follow the USB state: connected enables Start only, disconnected leaves
                // only Connect enabled (set above).
                if (pxproglib.USBConnected)
                {
                    //Start Button enabled
                    btn_Start.Enabled = true;
                    btn_Stop.Enabled = false;
                    btn_Connect.Enabled = false;

                    label_ConnectionState.ForeColor = Color.Green;
                    label_ConnectionState.Text = Lang.LS_USB_VERBUNDEN;

                    ChangeMessageLabel(Lang.LS_BEREIT, false);
                }
			else
                {
                    label_ConnectionState.ForeColor = Color.Red;
                    label_ConnectionState.Text = Lang.LS_USB_NICHTVERBUNDEN;
                    ChangeMessageLabel(Lang.LS_KEINE_HARDWARE, false);
                }

                
			// Remembers whether the sensor was already open, so disposal leaves it open and other
			// close paths can set rereadSensor.
			irStatusOnStart = pxproglib.SensorOpened;

                stuffClickedTimer.Interval = 300;
                stuffClickedTimer.Tick += stuffClickedTimer_Tick;

                this.HelpRequested += new HelpEventHandler(UC_Linienschreiber_HelpRequested);

                // A null sender makes tsBtn_AutomaticScale_Click apply the static s_AutoScale and
                // s_ManualScaleValue to this instance.
                if (s_FirstInstance)
                {
                    s_FirstInstance = false;
                }
                else
                {
                    tsBtn_AutomaticScale_Click(null, null);
                }

                // Runs after the scale restore above, so it replaces s_ManualScaleValue with a
                // value derived from the given range.
                if (erfassung > 10)
                {
                    erf_anpassen(erfassung);
                }
            }

            /// <summary>
            /// Applies a known range: the axis label, sensorRange and the manual-scale choices.
            /// Example: erf_mm = 500 gives a manual value of 25, the label "50.0 cm", and combo
            /// items 10, 20, 30 and 40, because the loop stops once a*10 reaches 500.
            /// </summary>
            void erf_anpassen(UInt16 erf_mm)
            {
                // Integer division, so 519 also gives 25.
                UInt16 val = (UInt16)(erf_mm / 20);

                s_ManualScaleValue = val.ToString();

                sensorRange = erf_mm;
                string str = string.Format("{0:0.0}", erf_mm/10f);
                lbl_RangeText.Text = Lang.LS_ERFASSUNG + str + " cm";

                //fill combo box with new values
                tsCBox_ManualScale.Items.Clear();

                int a = 10;

                // A do-while, so "10" is added even for small ranges such as 50.
                do
                {
                    tsCBox_ManualScale.Items.Add("" + a);
                    a += 10;
                    
                } while (a * 10 < erf_mm);
            }

            /// <summary>
            /// One-shot: disables itself on its first tick, then lets telegrams count as logged
            /// data again.
            /// </summary>
            void stuffClickedTimer_Tick(object sender, EventArgs e)
            {
                stuffClickedTimer.Enabled = false;
                dataAvailableLock = false;
            }

            /// <summary>
            /// Runs when the control is disposed, including from ReleaseLibrary. It stops
            /// collection, records the sensor state in rereadSensor, and closes the gateway only if
            /// this control opened it. The 100 ms sleeps give the device time after each command.
            /// </summary>
            private void UC_Linienschreiber_Disposed(Object sender, EventArgs e)
            {
                // Prevents a pending Open event from starting a range read during teardown.
                startReq = false;

			if (pxproglib.USBConnected)
                {
                    if (pxproglib.Communicating)
                    {
					pxproglib.PXPROG_CollObj_Stop();
					Thread.Sleep(100);
				}

                    // The sensor was open at startup but is not open now, so the caller is told to
                    // read it again.
                    if (irStatusOnStart && !rereadSensor && !pxproglib.SensorOpened)
                    {
					rereadSensor = true;
				}

                    // The gateway was opened by this control, so it is closed again and no reread
                    // is requested.
                    if (!irStatusOnStart)
                    {
                        rereadSensor = false;
					pxproglib.PXPROG_GwObj_Close();
					Thread.Sleep(100);
                    }
                }

			// Last chance to save a running log before the control is gone.
			saveLogging();
            }



            /// <summary>
            /// Replaces the designer texts with Lang strings; the designer values are only
            /// placeholders.
            /// </summary>
            private void SetText()
            {
                btn_Start.Text = Lang.LS_START;
                btn_Stop.Text = Lang.LS_STOP;

                btn_Connect.Text = Lang.LS_VERBINDEN;

                menu_File.Text = Lang.MENU_DATEI;
                menu_File_Close.Text = Lang.MENU_BEENDEN;

                menu_Extras.Text = Lang.MENU_EXTRAS;

                menu_Edit_Speed.Text = Lang.MENU_LS_GESCHWINDIGKEIT;
                menu_Edit_Speed_VeryFast.Text = Lang.MENU_LS_GES_SEHR_SCHNELL;
                menu_Edit_Speed_Fast.Text = Lang.MENU_LS_GES_SCHNELL;
                menu_Edit_Speed_Mid.Text = Lang.MENU_LS_GES_MITTEL;
                menu_Edit_Speed_Slow.Text = Lang.MENU_LS_GES_LANGSAM;
                menu_Edit_Speed_VerySlow.Text = Lang.MENU_LS_GES_SEHR_LANGSAM;

                menu_Extras_Logging.Text = Lang.LS_LOG_EIN;
                menu_Extras_MesswertTelegramme.Text = Lang.MENU_MESSWERT_TELEGRAMME;
                menu_Extras_Messwert_Messwert.Text = Lang.MENU_MESSERT_MESSWERT;
                menu_Extras_Messwert_Echo5.Text = Lang.MENU_MESSWERT_ECHO5;
                

                menu_View.Text = Lang.MENU_LS_ANSICHT;
                menu_View_Fullscreen.Text = Lang.MENU_LS_VOLLBILD;
                menu_View_Normal.Text = Lang.MENU_LS_NORMAL;

                menu_Help.Text = Lang.MENU_HILFE;
                menu_Help_Hilfe.Text = Lang.MENU_HILFE;

                tsBtn_AutomaticScale.Text = Lang.LS_SKAL_AUTOMATISCH;
                tsBtn_AutomaticScale.ToolTipText = Lang.LS_SKAL_AUTO_TT;
                tsCBox_ManualScale.ToolTipText = Lang.LS_MANUELLE_SKALIERUNG;

                tslbl_LoggingState.Text = Lang.LS_LOG_LBL_AUS;
            }

            /// <summary>
            /// Ends the 200 ms visible phase: while blinking, it greys the label and restarts the
            /// 400 ms timer. When blinking has stopped, it leaves the label enabled.
            /// </summary>
            void blinkerrorOff_Tick(object sender, EventArgs e)
            {
                blinkerrorOff.Enabled = false;
                if (errorblink)
                {
                    blinkerrorOn.Enabled = true;
                    lbl_Message.Enabled = false;
                }
                else
                {
                    lbl_Message.Enabled = true;
                }

            }

            /// <summary>
            /// Ends the 400 ms greyed phase: always re-enables the label and, while blinking,
            /// starts the 200 ms timer. So a blink cycle stopped through errorblink ends with the
            /// label visible.
            /// </summary>
            void blinkerrorOn_Tick(object sender, EventArgs e)
            {
                blinkerrorOn.Enabled = false;
                if (errorblink)
                {
                    blinkerrorOff.Enabled = true;
                }
				
                lbl_Message.Enabled = true;
            }

            /// <summary>
            /// The collector has stopped (from Stop, a menu switch or disposal). The control
            /// returns to stopped, and only Start is enabled.
            /// </summary>
            void pxproglib_OnPXPROG_CollObj_Stop()
            {
                PXDebug.WriteLine("onCollStop");
                
                ChangeMessageLabel(Lang.LS_BEREIT, false);
                state = PxState.stopped;
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
            }

            /// <summary>
            /// Continues a Start that had to open the gateway first; Opens not requested by Start
            /// are ignored. The read issued here is answered by a TXRX telegram that the getRange
            /// state handles.
            /// </summary>
            void pxproglib_OnPXPROG_GwObj_Open(uint SessionId, SensorID SensorId)
            {
                if (startReq)
                {
                    startReq = false;

                    ChangeMessageLabel(Lang.LS_VERBUNDEN_ERFASSUNG, false);
                    Thread.Sleep(100);
                    pxproglib.PXPROG_GwObj_TXRX_Read(0x23, 0x04);
                    state = PxState.getRange;
                }
            }

            /// <summary>
            /// The gateway closed; if it was open when the control started, the caller is told to
            /// reread it.
            /// </summary>
            void pxproglib_OnPXPROG_GwObj_Close()
            {
                ChangeMessageLabel(Lang.LS_SENS_NICHT_VERBUNDEN, false);
                if (irStatusOnStart)
                {
                    rereadSensor = true;
                }
                state = PxState.stopped;
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
            }

            /// <summary>
            /// Same handling as a library error: the message blinks, the state goes to stopped, and
            /// Start is enabled again.
            /// </summary>
            void pxproglib_OnUSBDongleError(Error ErrorCode)
            {
                //Enable Startbutton
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;

                ChangeMessageLabel(ErrorDescription.GetDescription(ErrorCode), true);

                state = PxState.stopped;

                if (irStatusOnStart)
                {
                    rereadSensor = true;
                }
            }

            /// <summary>
            /// Reached on a lost or failed USB link. The message blinks only when the user pressed
            /// Connect.
            /// </summary>
            void pxproglib_DeviceNotConnected(Object sender, EventArgs e)
            {
                //Disable Startbutton
                btn_Start.Enabled = false;
                btn_Stop.Enabled = false;
                btn_Connect.Enabled = true;
                label_ConnectionState.ForeColor = Color.Red;
                label_ConnectionState.Text = Lang.LS_USB_NICHTVERBUNDEN;

                if (btnConnectProof)
                {
                    ChangeMessageLabel(Lang.LS_KEINE_HARDWARE, true);
                }
                else
                {
                    ChangeMessageLabel(Lang.LS_KEINE_HARDWARE, false);
                }

                btnConnectProof = false;
            }

            void pxproglib_DeviceConnected()
            {
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
                btn_Connect.Enabled = false;
                label_ConnectionState.ForeColor = Color.Green;
                label_ConnectionState.Text = Lang.LS_USB_VERBUNDEN;

                ChangeMessageLabel(Lang.LS_BEREIT, false);

                btnConnectProof = false;
            }

            /// <summary>
            /// Handler with no body, subscribed so the library's version event has a receiver.
            /// </summary>
            void pxproglib_OnUSBPXP_SysObj_Version(string version)
            {
            }

            /// <summary>
            /// Second step of the device info chain (device, vendor, name): stores the vendor id
            /// and requests the name.
            /// </summary>
            void pxproglib_OnUSBPXP_SysObj_Vendor(string vendor_id)
            {
                pxprog_device_vendor_id = vendor_id;

                pxproglib.USBPXP_SysObj_Name();
            }

            /// <summary>
            /// Last step of the chain. Turning off infoTimer first stops its fallback tick from
            /// opening the about box a second time.
            /// </summary>
            void pxproglib_OnUSBPXP_SysObj_Name(string name)
            {
                pxprog_device_name = name;

                infoTimer.Enabled = false;
                ShowAboutBox();
            }

            /// <summary>
            /// First reply of the chain started in menu_Help_Info_Click; it requests the vendor
            /// next.
            /// </summary>
            void pxproglib_OnUSBPXP_SysObj_Device(string product_id)
            {
                pxprog_device_product_id = product_id;
                pxproglib.USBPXP_SysObj_Vendor();
            }

            void pxproglib_OnLibErrorOccured(Error error, string what)
            {
                //Enable Startbutton
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;

                ChangeMessageLabel(ErrorDescription.GetDescription(error), true);

                state = PxState.stopped;

                if (irStatusOnStart)
                {
                    rereadSensor = true;
                }
            }

            /// <summary>
            /// Handles every gateway telegram according to `state`. The error bit check runs first
            /// in any state: it requests a nine-byte error reply and moves to error, so the next
            /// telegram is decoded as that reply.
            /// </summary>
            void pxproglib_OnPXPROG_GwObj_TXRX(byte command, byte[] received, int timestamp, double dTimeDiff)
            {
                if ((received[0] & 0x80) != 0)
                {
                    Thread.Sleep(100);
                    pxproglib.PXPROG_GwObj_TXRX_Read(0x0e, 9);
                    state = PxState.error;
                    return;
                }

                switch (state)
                {
				// Only matters when collection was already running at creation: the first telegram
				// switches to getData using the caller's range. Otherwise telegrams are ignored
				// until Start.
				case PxState.formstarted:
					if (collRunning)
                        {
                            btn_Start.Enabled = false;
                            btn_Stop.Enabled = true;

                            sensorRange = erfassung;
					    lineRecorder.SetChannelMax(erfassung);
                        lbl_RangeText.Text = Lang.LS_ERFASSUNG + string.Format("{0:0.0}", erfassung/10f) + " cm";

					    ChangeMessageLabel(Lang.LS_LESE_DATEN, false);
					    state = PxState.getData;
                    }
                    break;
                // Reply to the range read from Start or the Open event. The range is built from
                // received[2] as high byte and received[1] as low byte. Collection is started even
                // when manual scale keeps the axis unchanged.
                case PxState.getRange:
                    //Get Range
                    MyUInt16 range=0;

                    range.SetHiByte(received[2]);
                    range.SetLoByte(received[1]);

					if (tsBtn_AutomaticScale.Checked)
                        {
						sensorRange = range;
						lineRecorder.SetChannelMax(range);
						string str = string.Format("{0:0.0}", range / 10f);
						lbl_RangeText.Text = Lang.LS_ERFASSUNG + str + " cm";

						//fill combo box with new values
						tsCBox_ManualScale.Items.Clear();
						int a = 10;
						do
                        {
							tsCBox_ManualScale.Items.Add("" + a);
							a += 10;
						} while (a * 10 < range);
                    }

                    ChangeMessageLabel(Lang.LS_LESE_DATEN, false);

                    //start collecting
                    System.Threading.Thread.Sleep(100);
				// Uses the telegram type currently chosen in the Extras menu. After the 100 ms
				// wait, the state becomes getData.
				pxproglib.PXPROG_CollObj_Start(collectorCommand, collectorExp);
                    state = PxState.getData;
                    break;
                case PxState.getData:
                    //Get data
				if (!dataAvailableLock)
                    {
					dataAvailable = true;
				}

				MyUInt16 echo1_strength=0;
				MyUInt16 echo2_strength=0;
				MyUInt16 echo3_strength=0;
				MyUInt16 echo4_strength=0;
				MyUInt16 echo5_strength=0;
				MyUInt16 echo1_laufzeit=0;
				MyUInt16 echo2_laufzeit=0;
				MyUInt16 echo3_laufzeit=0;
				MyUInt16 echo4_laufzeit=0;
				MyUInt16 echo5_laufzeit=0;

                    // Shorter telegrams are dropped without drawing.
                    if (received.Length < collectorExp)
                    {
                        break;
                    }

                    // Each echo takes four bytes starting at index 1: strength low, strength high,
                    // one skipped byte, then the run time low byte. Command 0x10 instead takes its
                    // run time byte from index 3. Channel names and keys match those added in
                    // menu_Messwert_TelegramClicked.
                    switch (collectorCommand)
                    {
				    case 0x10:
					    //Messwert
					    echo1_strength.SetLoByte(received[1]);
					    echo1_strength.SetHiByte(received[2]);
					    echo1_laufzeit.SetLoByte(received[3]);
    
					    lineRecorder.NewChannelValue(Lang.MESSWERT, echo1_strength, "ampli1", echo1_laufzeit);
					    break;
				    case 0x11:
					    //Echo 1
					    echo1_strength.SetLoByte(received[1]);
					    echo1_strength.SetHiByte(received[2]);
					    echo1_laufzeit.SetLoByte(received[4]);
    					
					    lineRecorder.NewChannelValue(Lang.ECHO1, echo1_strength, "ampli1", echo1_laufzeit);
					    break;
				    case 0x12:
					    echo1_strength.SetLoByte(received[1]);
					    echo1_strength.SetHiByte(received[2]);
					    echo1_laufzeit.SetLoByte(received[4]);
    					
					    echo2_strength.SetLoByte(received[5]);
					    echo2_strength.SetHiByte(received[6]);
					    echo2_laufzeit.SetLoByte(received[8]);
    					
					    echo3_strength.SetLoByte(received[9]);
					    echo3_strength.SetHiByte(received[10]);
					    echo3_laufzeit.SetLoByte(received[12]);

					    lineRecorder.NewChannelValue(Lang.ECHO1, echo1_strength, "ampli1", echo1_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO2, echo2_strength, "ampli2", echo2_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO3, echo3_strength, "ampli3", echo3_laufzeit);
					    break;
				    case 0x13:
					    echo1_strength.SetLoByte(received[1]);
					    echo1_strength.SetHiByte(received[2]);
					    echo1_laufzeit.SetLoByte(received[4]);
					    echo2_strength.SetLoByte(received[5]);
					    echo2_strength.SetHiByte(received[6]);
					    echo2_laufzeit.SetLoByte(received[8]);
					    echo3_strength.SetLoByte(received[9]);
					    echo3_strength.SetHiByte(received[10]);
					    echo3_laufzeit.SetLoByte(received[12]);
					    echo4_strength.SetLoByte(received[13]);
					    echo4_strength.SetHiByte(received[14]);
					    echo4_laufzeit.SetLoByte(received[16]);
					    echo5_strength.SetLoByte(received[17]);
					    echo5_strength.SetHiByte(received[18]);
					    echo5_laufzeit.SetLoByte(received[20]);

					    lineRecorder.NewChannelValue(Lang.ECHO1, echo1_strength, "ampli1", echo1_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO2, echo2_strength, "ampli2", echo2_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO3, echo3_strength, "ampli3", echo3_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO4, echo4_strength, "ampli4", echo4_laufzeit);
					    lineRecorder.NewChannelValue(Lang.ECHO5, echo5_strength, "ampli5", echo5_laufzeit);
					    break;
                    }


                    break;


                // Decodes the reply to the error read into a description. Codes not listed leave
                // the text empty, so the blinking label shows a blank. Replies of any other length
                // change only rereadSensor.
                case PxState.error:
				if (irStatusOnStart)
                    {
					rereadSensor = true;
				}

                    if (received.Length == 9)
                    {
                        String str = "";
                        switch (received[1])
                        {
						case 0x00:
							str = ErrorDescription.GetDescription(Error.ECC_ERROR);
							break;
						case 0x01:
							str = ErrorDescription.GetDescription(Error.GATEWAYDB1_MAX);
							break;
						case 0x02:
							str = ErrorDescription.GetDescription(Error.GATEWAYDB2_MAX);
							break;
						case 0x03:
							str = ErrorDescription.GetDescription(Error.GATEWAYDB3_MAX);
							break;
						case 0x04:
							str = ErrorDescription.GetDescription(Error.GATEWAYDB4_MAX);
							break;
						case 0x05:
							str = ErrorDescription.GetDescription(Error.GATEWAYDB5_MAX);
							break;
						case 0x10:
							str = ErrorDescription.GetDescription(Error.GATEWAYDATALEN1);
							break;
						case 0x11:
							str = ErrorDescription.GetDescription(Error.GATEWAYDATALEN2);
							break;
						case 0x12:
							str = ErrorDescription.GetDescription(Error.GATEWAYDATALEN3);
							break;
						case 0x13:
							str = ErrorDescription.GetDescription(Error.GATEWAYDATALEN4);
							break;
						case 0x14:
							str = ErrorDescription.GetDescription(Error.GATEWAYDATALEN5);
							break;
						case 0x32:
							str = ErrorDescription.GetDescription(Error.GATEWAYCOMMAND);
							break;
						}

                        ChangeMessageLabel(str, true);
                    }
                    break;

			// Telegrams that arrive after a stop are ignored.
			case PxState.stopped:
				break;
                }
            }

            /// <summary>
            /// Returns the library's connect result; the outcome reaches the UI through the
            /// DeviceConnected and DeviceNotConnected handlers.
            /// </summary>
            private Boolean connect()
            {
                return pxproglib.USBConnect();
            }

            /// <summary>
            /// Centers the message text between the end of the connection-state text and btn_Start.
            /// Example: state label at X 93 with text 33 px wide gives from = 126; Start at 496
            /// gives a midpoint of 126 + 370/2 = 311. A 40 px message is then placed at X 291. An
            /// empty text becomes a space so the label keeps a measurable size.
            /// </summary>
            void CalcMessageTextMid(String text)
            {
                float mid = 0;

                if (text == "")
                {
                    text = " ";
                }

                Graphics g=this.CreateGraphics();
                SizeF strSize = g.MeasureString(label_ConnectionState.Text, label_ConnectionState.Font);

                float from = label_ConnectionState.Location.X + strSize.Width;
                float to = btn_Start.Location.X;

                mid = to - from;
                mid = (mid / 2) + from;

                strSize = g.MeasureString(text, lbl_Message.Font);
                g.Dispose();
				
                Point loc= lbl_Message.Location;
				loc.X = (int) (mid - strSize.Width / 2);
                lbl_Message.Location = loc;

			lbl_Message.Text = text;
            }

            /// <summary>
            /// Single entry point for status texts: it centers the text, then starts or stops the
            /// blink cycle. A non-blinking message stops both timers and forces the label visible
            /// at once.
            /// </summary>
            void ChangeMessageLabel(String text, Boolean blinking)
            {
                CalcMessageTextMid(text);

                if (blinking)
                {
                    errorblink = true;
                    blinkerrorOn.Enabled = true;
                }
                else
                {
                    errorblink = false;
                    blinkerrorOn.Enabled = false;
                    blinkerrorOff.Enabled = false;
                    lbl_Message.Enabled = true;
                }
            }

            /// <summary>
            /// Reads the combo text as cm and sets the axis maximum in tenths of that, for example
            /// "50" gives 500. Zero, values above 6553.5 cm, and text that can't be parsed turn the
            /// box Tomato and leave the axis unchanged. tsCBox_ManualScale_TextChanged reads that
            /// colour as the failure flag.
            /// </summary>
            void ParseManualRange(ToolStripComboBox cb)
            {
                try
                {
                    float parsed = float.Parse(cb.Text);

                    parsed *= 10;

                    if (parsed == 0f || parsed > 65535f)
                    {
				    throw new FormatException();
				}
				else
                    {
                        cb.BackColor = Color.White;
                        lbl_RangeText.Text = Lang.LS_MANUELLE_SKALIERUNG + cb.Text + " cm";
                        lineRecorder.SetChannelMax((int)parsed);
                    }
                }
                catch (FormatException)
                {
                    cb.BackColor = Color.Tomato;
                }
                catch (OverflowException)
                {
                    cb.BackColor = Color.Tomato;
                }
            }

            /// <summary>
            /// Fallback for a device-name reply that never comes. The Enabled check skips the about
            /// box when the name handler has already shown it.
            /// </summary>
            void infoTimer_Tick(object sender, EventArgs e)
            {
                if (!infoTimer.Enabled)
                    return;

                infoTimer.Enabled = false;

                ShowAboutBox();
            }

            /// <summary>
            /// The return value is not used; btnConnectProof only decides whether a failure blinks.
            /// </summary>
            private void btn_Connect_Click(object sender, EventArgs e)
            {
                btnConnectProof = true;
                connect();
		}

            /// <summary>
            /// Starts a measurement. If the sensor is already open, the range is read at once. If
            /// not, the gateway is opened first, and the Open event issues the same read because
            /// startReq is set. Both paths continue in the getRange telegram state.
            /// </summary>
            private void btn_Start_Click(object sender, EventArgs e)
            {
                lineRecorder.SetExpert(expertmode);
                errorblink = false;
                lbl_Message.Enabled = true;
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;

                // Starts logging only when the Extras menu has it checked; saveLogging later asks
                // whether to keep it.
                if (menu_Extras_Logging.Checked)
                {
                    pxproglib.StartLogging(sensorParams);
				logging = true;
                }


			if (pxproglib.SensorOpened)
                {
                    //sensor already open
                    startReq = false;
                    ChangeMessageLabel(Lang.LS_LESE_DATEN, false);
                    pxproglib.PXPROG_GwObj_TXRX_Read(0x23, 0x04);
                    state = PxState.getRange;
                }
                else
                {
                    //Open Sensor
                    startReq = true;
                    ChangeMessageLabel(Lang.LS_VERBINDE_SENSOR, false);
                    pxproglib.PXPROG_GwObj_Open();
                }
            }

            /// <summary>
            /// Button states are reset by the collector Stop event rather than here; the 100 ms
            /// wait comes before the save prompt.
            /// </summary>
            private void btn_Stop_Click(object sender, EventArgs e)
            {
			pxproglib.PXPROG_CollObj_Stop();
                System.Threading.Thread.Sleep(100);
			saveLogging();
            }
            

            private void menu_File_Close_Click(object sender, EventArgs e)
            {
                parentForm.Close();
            }

            /// <summary>
            /// Fullscreen and Normal keep exactly one of the two entries enabled, so the two can
            /// only alternate.
            /// </summary>
            private void menu_View_Fullscreen_Click(object sender, EventArgs e)
            {
                menu_View_Fullscreen.Enabled = false;
                menu_View_Normal.Enabled = true;
                parentForm.TopMost = true;
                parentForm.FormBorderStyle = FormBorderStyle.None;
                parentForm.WindowState = FormWindowState.Maximized;
            }

            private void menu_View_Normal_Click(object sender, EventArgs e)
            {
                menu_View_Fullscreen.Enabled = true;
                menu_View_Normal.Enabled = false;
                parentForm.TopMost = false;
                parentForm.FormBorderStyle = FormBorderStyle.Sizable;
                parentForm.WindowState = FormWindowState.Normal;
            }            

            /// <summary>
            /// Opens the about box. If no device name is known yet, it shows a waiting animation
            /// and starts the device, vendor and name chain, which ends in ShowAboutBox, with a 5 s
            /// fallback timer. A PX_Exception from the request shows the box without device data.
            /// </summary>
            private void menu_Help_Info_Click(object sender, EventArgs e)
            {
                about = new About.AboutBox();
                try
                {
                    if (pxprog_device_name == "")
                    {
                        about.ShowAnimation(Lang.LS_ABOUT_WIRD_ABGEFRAGT);
                        pxproglib.USBPXP_SysObj_Device();
                        infoTimer.Interval = 5000;
                        infoTimer.Enabled = true;
                    }
                    else
                    {
                        ShowAboutBox();
                    }
                }
                catch (PX_Exception)
                {
                                    ShowAboutBox();

                }
            }

            private void ShowAboutBox()
            {
                Assembly assem = Assembly.GetExecutingAssembly();
                object[] atts = assem.GetCustomAttributes(false);
                String devString = String.Empty;

                if (pxprog_device_name != "")
                {
                    devString = devString + Lang.ABOUT_GERAETINFO + ": \n";
                    devString = devString + Lang.ABOUT_GERAETBESCHREIBUNG + ": " + pxprog_device_name + "\n";
    
                    if (pxprog_device_product_id != "")
                    {
                        devString = devString + Lang.ABOUT_USB_PRODUCT + ": " + pxprog_device_product_id + "\n";
                    }
                    if (pxprog_device_vendor_id != "")
                    {
                        devString = devString + Lang.ABOUT_USB_VENDOR + ": " + pxprog_device_vendor_id + "\n";
                    }

                    devString = devString + "\n" + Lang.ABOUT_SOFTWAREINFO + ": \n";

                }

			String title = String.Empty;
			String descr = String.Empty;
			String company = String.Empty;
			String copyright=String.Empty;
			String product="";
			String trademark="";
			String version = Lang.ABOUT_VERSION + ": 1.07.0.0\n";

			// Attributes are matched by type name; product and trademark are never filled and stay
			// empty.
			foreach (object o in atts) {
				switch (o.GetType().Name) {
					case "AssemblyTitleAttribute":
						title = ((AssemblyTitleAttribute) o).Title + "\n";
						title += version;
						break;

					case "AssemblyDescriptionAttribute":
						descr = ((AssemblyDescriptionAttribute) o).Description + "\n";
						break;

					case "AssemblyCompanyAttribute":
						company = ((AssemblyCompanyAttribute) o).Company + "\n";
						break;

					case "AssemblyCopyrightAttribute":
						copyright = ((AssemblyCopyrightAttribute) o).Copyright + "\n";
						break;
				}
			}

			devString = devString + title + trademark + descr + product + company + copyright;
			about.ShowText(devString);
            }


            /// <summary>
            /// Sets the recorder scroll speed from the chosen entry: 125, 100, 75, 50 or 25 pixels
            /// per second, with 75 the designer default. CheckOnClick has already toggled the
            /// clicked entry, so only the others are unchecked here.
            /// </summary>
            private void menuitem_Click(object sender, EventArgs e)
            {
                ToolStripMenuItem m = (ToolStripMenuItem)sender;

                if (m.Equals(menu_Edit_Speed_VeryFast))
                {
                    lineRecorder.PixPerSec = 125;
                    menu_Edit_Speed_Fast.Checked = false;
                    menu_Edit_Speed_Mid.Checked = false;
                    menu_Edit_Speed_Slow.Checked = false;
                    menu_Edit_Speed_VerySlow.Checked = false;
                }
                if (m.Equals(menu_Edit_Speed_Fast))
                {
                    lineRecorder.PixPerSec = 100;
                    menu_Edit_Speed_VeryFast.Checked = false;
                    menu_Edit_Speed_Mid.Checked = false;
                    menu_Edit_Speed_Slow.Checked = false;
                    menu_Edit_Speed_VerySlow.Checked = false;
                }
                if (m.Equals(menu_Edit_Speed_Mid))
                {
                    lineRecorder.PixPerSec = 75;
                    menu_Edit_Speed_Fast.Checked = false;
                    menu_Edit_Speed_VeryFast.Checked = false;
                    menu_Edit_Speed_Slow.Checked = false;
                    menu_Edit_Speed_VerySlow.Checked = false;
                }
                if (m.Equals(menu_Edit_Speed_Slow))
                {
                    lineRecorder.PixPerSec = 50;
                    menu_Edit_Speed_Fast.Checked = false;
                    menu_Edit_Speed_Mid.Checked = false;
                    menu_Edit_Speed_VerySlow.Checked = false;
                    menu_Edit_Speed_VeryFast.Checked = false;
                }
                if (m.Equals(menu_Edit_Speed_VerySlow))
                {
                    lineRecorder.PixPerSec = 25;
                    menu_Edit_Speed_Fast.Checked = false;
                    menu_Edit_Speed_Mid.Checked = false;
                    menu_Edit_Speed_Slow.Checked = false;
                    menu_Edit_Speed_VeryFast.Checked = false;
                }
            }

            /// <summary>
            /// Applies automatic or manual scaling. A real click stores the new check state in the
            /// static s_AutoScale, while a null sender (from the constructor) copies the stored
            /// state onto the button. Automatic mode uses sensorRange once it is known; manual mode
            /// restores the stored value and parses it at once.
            /// </summary>
            private void tsBtn_AutomaticScale_Click(object sender, EventArgs e)
            {
                if (sender != null)
                {
                    ToolStripButton tsbtn = (ToolStripButton)sender;
                    s_AutoScale = tsbtn.Checked;
                }
                else
                {
                    tsBtn_AutomaticScale.Checked = s_AutoScale;
                }

				if (s_AutoScale)
					{
					tsCBox_ManualScale.Enabled = false;
					tsLbl_CM.Enabled = false;
					
					if (sensorRange != float.MinValue)
                    {
                        lineRecorder.SetChannelMax((int)sensorRange);
						

                        string str = string.Format("{0:0.0}", sensorRange/10f);
                        lbl_RangeText.Text = Lang.LS_ERFASSUNG + ": " + str + " cm";
                    }
				}
				else
                {
                    tsCBox_ManualScale.Text = s_ManualScaleValue;
                    tsCBox_ManualScale.Enabled = true;
                    tsLbl_CM.Enabled = true;
				tsCBox_ManualScale.Focus();
				ParseManualRange(tsCBox_ManualScale);

                }
            }

            /// <summary>
            /// Only a value that parses is stored, so the next instance never restores a rejected
            /// text.
            /// </summary>
            private void tsCBox_ManualScale_TextChanged(object sender, EventArgs e)
            {
                ToolStripComboBox cb = (ToolStripComboBox)sender;

                ParseManualRange(cb);
                if (cb.BackColor != Color.Tomato)
                {
                    s_ManualScaleValue = cb.Text;
                }
            }

            /// <summary>
            /// The message is re-centred because anchoring moves btn_Start when the control is
            /// resized.
            /// </summary>
            void PXProg_LineRecorder_Resize(object sender, EventArgs e)
            {
                CalcMessageTextMid(lbl_Message.Text);
            }

            /// <summary>
            /// Asks to save only when logging is on and data has arrived. "No" drops both flags
            /// without calling StopLogging. Cancelling the file dialog keeps both flags set, so the
            /// next call asks again.
            /// </summary>
            void saveLogging()
            {

			if (logging && dataAvailable)
                {
                    //Confirmation Logging
				DialogResult ret_vl_log = MessageBox.Show(Lang.LS_LOGGING_SPEICHERN, Lang.MESSAGE_FRAGE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (ret_vl_log == DialogResult.No)
                    {
					dataAvailable = false;
					logging = false;
					return;
                    }

                    //Save Logging
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialog.FileName = "echolog.csv";
                    dialog.Filter = Lang.LS_CSV_DATEIEN + " *.csv|*.csv|" + Lang.DATEIEN_ALLE + " *.*|*.*";
                    
                    ret_vl_log = dialog.ShowDialog();
                    if (ret_vl_log == DialogResult.OK)
                    {
					pxproglib.StopLogging(dialog.FileName);
					logging = false;
					dataAvailable = false;
                    }
                }
            }

            /// <summary>
            /// CheckOnClick has already set the new state. Collection is stopped first and is not
            /// restarted here. Switching on offers to save the previous log before StartLogging;
            /// switching off offers to save the current one.
            /// </summary>
            private void menu_Extras_Logging_Click(object sender, EventArgs e)
            {
                stuffClickedTimer.Enabled = true;
                dataAvailableLock = true;

                if (pxproglib.Communicating)
                {
				dataAvailable = false;
				pxproglib.PXPROG_CollObj_Stop();
                    System.Threading.Thread.Sleep(100);
                }

                if (menu_Extras_Logging.Checked)
                {
				saveLogging();
                    pxproglib.StartLogging(sensorParams);
				logging = true;
				menu_Extras_Logging.Text = Lang.LS_LOG_AUS;
				tslbl_LoggingState.Text = Lang.LS_LOG_LBL_EIN;
				tslbl_LoggingState.ForeColor = Color.Green;
                }
                else
                {
				menu_Extras_Logging.Text = Lang.LS_LOG_EIN;
				tslbl_LoggingState.Text = Lang.LS_LOG_LBL_AUS;
				tslbl_LoggingState.ForeColor = Color.Black;
				saveLogging();
                }
            }

            /// <summary>
            /// Switches between the single measured value (command 0x10, at least 7 bytes) and five
            /// echoes (0x13, at least 26 bytes). The recorder channels are rebuilt only when the
            /// command changes. Setting both Checked values keeps exactly one checked, even when
            /// the user clicks the one already checked.
            /// </summary>
            void menu_Messwert_TelegramClicked(object sender, EventArgs e)
            {
                stuffClickedTimer.Enabled = true;
                dataAvailableLock = true;

                if (pxproglib.Communicating)
                {
				dataAvailable = false;
				pxproglib.PXPROG_CollObj_Stop();
                    System.Threading.Thread.Sleep(100);
                }

                ToolStripMenuItem m = (ToolStripMenuItem)sender;
			if (m.Equals(menu_Extras_Messwert_Messwert))
                {

				if (collectorCommand != 0x10) {
					lineRecorder.RemoveChannels();
					lineRecorder.AddChannel(Lang.MESSWERT, "ampli1");
				}

                    collectorCommand = 0x10;
				collectorExp = 7;
				menu_Extras_Messwert_Messwert.Checked = true;
				menu_Extras_Messwert_Echo5.Checked = false;
                }

			if (m.Equals(menu_Extras_Messwert_Echo5)) 
			{
				if(collectorCommand != 0x13)
					{
					lineRecorder.RemoveChannels();
					lineRecorder.AddChannel(Lang.ECHO1, "ampli1");
					lineRecorder.AddChannel(Lang.ECHO2, "ampli2");
					lineRecorder.AddChannel(Lang.ECHO3, "ampli3");
					lineRecorder.AddChannel(Lang.ECHO4, "ampli4");
					lineRecorder.AddChannel(Lang.ECHO5, "ampli5");
					}

					collectorCommand = 0x13;
					collectorExp = 26;
				menu_Extras_Messwert_Messwert.Checked = false;
				menu_Extras_Messwert_Echo5.Checked = true;
                }
            }

            private void menu_Help_Hilfe_Click(object sender, EventArgs e)
            {
                try
                {
                    // Opens the help page with the shell; any failure, such as a missing file, is
                    // swallowed so the control keeps running.
                    System.Diagnostics.Process.Start(Application.StartupPath + "\\help\\Linienschreiber.htm");
                }
                catch (Exception) { }
            }

            private void UC_Linienschreiber_HelpRequested(object sender, HelpEventArgs hlpevent)
            {
                try
                {
                    System.Diagnostics.Process.Start(Application.StartupPath + "\\help\\Linienschreiber.htm");
                }
                catch (Exception) { }
            }

            /// <summary>
            /// Detaches every library handler added in the constructor, then disposes the control.
            /// The disposal handler still runs, may stop or close the gateway and update
            /// rereadSensor, and only then is the flag returned. Because the handlers are gone by
            /// then, events raised during that teardown no longer reach this control.
            /// </summary>
            public Boolean ReleaseLibrary()
            {
                if (pxproglib != null)
                {
                    pxproglib.OnLibErrorOccured -= pxproglib_OnLibErrorOccured;

                    pxproglib.DeviceNotConnected -= pxproglib_DeviceNotConnected;
                    pxproglib.DeviceConnected -= pxproglib_DeviceConnected;
                    pxproglib.OnUSBDongleError -= pxproglib_OnUSBDongleError;

                    pxproglib.OnPXPROG_GwObj_Close -= pxproglib_OnPXPROG_GwObj_Close;
                    pxproglib.OnPXPROG_GwObj_Open -= pxproglib_OnPXPROG_GwObj_Open;
                    pxproglib.OnPXPROG_GwObj_TXRX -= pxproglib_OnPXPROG_GwObj_TXRX;

                    pxproglib.OnUSBPXP_SysObj_Device -= new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_DeviceDel(pxproglib_OnUSBPXP_SysObj_Device);
                    pxproglib.OnUSBPXP_SysObj_Vendor -= new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_VendorDel(pxproglib_OnUSBPXP_SysObj_Vendor);
                    pxproglib.OnUSBPXP_SysObj_Version -= new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_VersionDel(pxproglib_OnUSBPXP_SysObj_Version);
                    pxproglib.OnUSBPXP_SysObj_Name -= new GalveRix.PXProg_Lib.OnUSBPXP_SysObj_NameDel(pxproglib_OnUSBPXP_SysObj_Name);

				pxproglib.OnPXPROG_CollObj_Stop -= pxproglib_OnPXPROG_CollObj_Stop;
                }
                
                this.Dispose(true);
                return rereadSensor;
            }

	}
}
