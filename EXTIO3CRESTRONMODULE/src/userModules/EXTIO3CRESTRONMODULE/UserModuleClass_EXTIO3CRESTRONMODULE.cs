/*
 * Runs a touch-panel workflow that logs in to a receiver through an Extio3API SwapConnections
 * object, lists up to nine sources, and switches to one when its button is pushed. Each push on a
 * digital input runs one handler below. The handlers read the IP, user and password string inputs,
 * call METHODS, and publish the results on string outputs and on the two page digital outputs.
 * CURRENTSTATUS holds the shared login state: "Connect to Receiver" means logged out and
 * "Disconnect" means logged in, and the toggle and source-button handlers branch on it. The login
 * handler fills BUTTONNAME and CONNECTSOURCE with parsed device info and source names for the
 * source buttons to use; the confirm handler and FunctionMain both reset them to the logged-out
 * defaults. LogosSplusInitialize allocates every string and signal and binds the handlers, and
 * LogosSimplSharpInitialize creates METHODS, which every login and switch call goes through.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using Extio3API;

namespace UserModule_EXTIO3CRESTRONMODULE
{
    /// <summary>
    /// The constructor passes the instance name, reference ID and encoding straight to SplusObject.
    /// All per-module state lives in the instance fields below.
    /// </summary>
    public class UserModuleClass_EXTIO3CRESTRONMODULE : SplusObject
    {
        
        
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        /// <summary>
        /// Signal indices are numbered separately per signal kind. Each constant must match the
        /// index used when the signal is registered in LogosSplusInitialize. Digital inputs run
        /// from 0 to 13, and B1 to B9 sit at 1 to 9 in button order.
        /// </summary>
        const uint CONNECTORDISCONNECT__DigitalInput__ = 0;
        const uint B1__DigitalInput__ = 1;
        const uint B2__DigitalInput__ = 2;
        const uint B3__DigitalInput__ = 3;
        const uint B4__DigitalInput__ = 4;
        const uint B5__DigitalInput__ = 5;
        const uint B6__DigitalInput__ = 6;
        const uint B7__DigitalInput__ = 7;
        const uint B8__DigitalInput__ = 8;
        const uint B9__DigitalInput__ = 9;
        const uint CLOSELOGINPAGE__DigitalInput__ = 10;
        const uint CLOSEDISCONNECTPAGE__DigitalInput__ = 11;
        const uint LOGIN__DigitalInput__ = 12;
        const uint CONFIRM__DigitalInput__ = 13;
        /// <summary>
        /// String inputs count from 0 on their own, so IPADDRESS shares index 0 with
        /// CONNECTORDISCONNECT without clashing.
        /// </summary>
        const uint IPADDRESS__AnalogSerialInput__ = 0;
        const uint USERNAME__AnalogSerialInput__ = 1;
        const uint PASSWORD__AnalogSerialInput__ = 2;
        /// <summary>
        /// String outputs 0 to 22. BN1 to BN9 take indices 4 to 12 in the same order as the source
        /// buttons. The FNAME/IP/SNUMBER/PNAME group repeats the values shown through
        /// FRIENDLYNAME/IPV4/SERIALNUMBER/PRODUCTNAME.
        /// </summary>
        const uint LOGINSTATUS__AnalogSerialOutput__ = 0;
        const uint SWITCHSTATUS__AnalogSerialOutput__ = 1;
        const uint NOTICELOGIN__AnalogSerialOutput__ = 2;
        const uint NOTICEDISCONNECT__AnalogSerialOutput__ = 3;
        const uint BN1__AnalogSerialOutput__ = 4;
        const uint BN2__AnalogSerialOutput__ = 5;
        const uint BN3__AnalogSerialOutput__ = 6;
        const uint BN4__AnalogSerialOutput__ = 7;
        const uint BN5__AnalogSerialOutput__ = 8;
        const uint BN6__AnalogSerialOutput__ = 9;
        const uint BN7__AnalogSerialOutput__ = 10;
        const uint BN8__AnalogSerialOutput__ = 11;
        const uint BN9__AnalogSerialOutput__ = 12;
        const uint PRODUCTNAME__AnalogSerialOutput__ = 13;
        const uint IPV4__AnalogSerialOutput__ = 14;
        const uint FRIENDLYNAME__AnalogSerialOutput__ = 15;
        const uint SERIALNUMBER__AnalogSerialOutput__ = 16;
        const uint PROCESSMESSAGE__AnalogSerialOutput__ = 17;
        const uint FNAME__AnalogSerialOutput__ = 18;
        const uint IP__AnalogSerialOutput__ = 19;
        const uint SNUMBER__AnalogSerialOutput__ = 20;
        const uint PNAME__AnalogSerialOutput__ = 21;
        const uint EMPTY__AnalogSerialOutput__ = 22;
        /// <summary>
        /// Each handler that shows a page sets one of these outputs to 1 and the other to 0, so at
        /// most one of the two pages is raised by any single handler.
        /// </summary>
        const uint LOGINPAGE__DigitalOutput__ = 0;
        const uint DISCONNECTPAGE__DigitalOutput__ = 1;
        /// <summary>
        /// Only the rising edge of each input is handled, through the OnDigitalPush bindings made
        /// in LogosSplusInitialize; releases run no code.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput CONNECTORDISCONNECT;
        Crestron.Logos.SplusObjects.DigitalInput B1;
        Crestron.Logos.SplusObjects.DigitalInput B2;
        Crestron.Logos.SplusObjects.DigitalInput B3;
        Crestron.Logos.SplusObjects.DigitalInput B4;
        Crestron.Logos.SplusObjects.DigitalInput B5;
        Crestron.Logos.SplusObjects.DigitalInput B6;
        Crestron.Logos.SplusObjects.DigitalInput B7;
        Crestron.Logos.SplusObjects.DigitalInput B8;
        Crestron.Logos.SplusObjects.DigitalInput B9;
        Crestron.Logos.SplusObjects.DigitalInput CLOSELOGINPAGE;
        Crestron.Logos.SplusObjects.DigitalInput CLOSEDISCONNECTPAGE;
        Crestron.Logos.SplusObjects.DigitalInput LOGIN;
        Crestron.Logos.SplusObjects.DigitalInput CONFIRM;
        /// <summary>
        /// Each input holds at most 32 characters. The handlers read all three again on every login
        /// and switch call and pass them to METHODS, rather than keeping their own copies.
        /// </summary>
        Crestron.Logos.SplusObjects.StringInput IPADDRESS;
        Crestron.Logos.SplusObjects.StringInput USERNAME;
        Crestron.Logos.SplusObjects.StringInput PASSWORD;
        /// <summary>
        /// Status and notice texts for the panel. PROCESSMESSAGE carries the most recent reply or
        /// progress text from any handler.
        /// </summary>
        Crestron.Logos.SplusObjects.StringOutput LOGINSTATUS;
        Crestron.Logos.SplusObjects.StringOutput SWITCHSTATUS;
        Crestron.Logos.SplusObjects.StringOutput NOTICELOGIN;
        Crestron.Logos.SplusObjects.StringOutput NOTICEDISCONNECT;
        Crestron.Logos.SplusObjects.StringOutput BN1;
        Crestron.Logos.SplusObjects.StringOutput BN2;
        Crestron.Logos.SplusObjects.StringOutput BN3;
        Crestron.Logos.SplusObjects.StringOutput BN4;
        Crestron.Logos.SplusObjects.StringOutput BN5;
        Crestron.Logos.SplusObjects.StringOutput BN6;
        Crestron.Logos.SplusObjects.StringOutput BN7;
        Crestron.Logos.SplusObjects.StringOutput BN8;
        Crestron.Logos.SplusObjects.StringOutput BN9;
        Crestron.Logos.SplusObjects.StringOutput PRODUCTNAME;
        Crestron.Logos.SplusObjects.StringOutput IPV4;
        Crestron.Logos.SplusObjects.StringOutput FRIENDLYNAME;
        Crestron.Logos.SplusObjects.StringOutput SERIALNUMBER;
        Crestron.Logos.SplusObjects.StringOutput PROCESSMESSAGE;
        Crestron.Logos.SplusObjects.StringOutput FNAME;
        Crestron.Logos.SplusObjects.StringOutput IP;
        Crestron.Logos.SplusObjects.StringOutput SNUMBER;
        Crestron.Logos.SplusObjects.StringOutput PNAME;
        Crestron.Logos.SplusObjects.StringOutput EMPTY;
        Crestron.Logos.SplusObjects.DigitalOutput LOGINPAGE;
        Crestron.Logos.SplusObjects.DigitalOutput DISCONNECTPAGE;
        /// <summary>
        /// Set in LogosSimplSharpInitialize. AutoLogIn, RetrieveDeviceInfo and ConnectTo each
        /// return a string that the handlers test with Functions.Find.
        /// </summary>
        SwapConnections METHODS;
        /// <summary>
        /// Slot 0 holds "Success" after a login and "" after a reset. Slots 1 to 9 hold the source
        /// strings passed to ConnectTo, with "No Source Found" as the placeholder. Slot 10 holds
        /// the product name, slot 11 the serial number and slot 12 the friendly name.
        /// </summary>
        CrestronString[] BUTTONNAME;
        /// <summary>
        /// Slots 1 to 9 hold the display label for each source. The B handlers use it in the
        /// "Current connection: " message. No code in this class writes slot 0.
        /// </summary>
        CrestronString[] CONNECTSOURCE;
        /// <summary>
        /// Latest reply from METHODS, up to 300 characters. The login handler consumes it field by
        /// field with Functions.Remove, so after parsing it no longer holds the full reply.
        /// </summary>
        CrestronString RESPONSE;
        CrestronString CREDENTIAL;
        /// <summary>
        /// Scratch buffer for one parsed field, including its trailing delimiter, before
        /// Functions.Left trims that delimiter.
        /// </summary>
        CrestronString TEMP;
        /// <summary>
        /// The login state that all handlers share. Its 20-character capacity fits "Connect to
        /// Receiver", which is 19 characters, and "Disconnect".
        /// </summary>
        CrestronString CURRENTSTATUS;
        /// <summary>
        /// A loop index kept as a field and shared by the login, confirm and startup loops. Each
        /// loop sets it to 1 before use, so no value carries over between loops.
        /// </summary>
        ushort I = 0;
        ushort NUMBEROFTXDETECTED = 0;
        /// <summary>
        /// The delegate for the two-second wait scheduled by the login handler. It is bound to
        /// __SPLS_TMPVAR__WAITLABEL_1___CallbackFn in LogosSplusInitialize.
        /// </summary>
        Crestron.Logos.SplusObjects.SplusObject.WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        /// <summary>
        /// Non-volatile storage structure. It has no fields, so nothing survives a restart through
        /// it.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Toggles between the two pages: when logged out it raises the login page, and when logged
        /// in it raises the disconnect page filled with the device details saved at login. It does
        /// not call METHODS.
        /// </summary>
        object CONNECTORDISCONNECT_OnPush_0(Object __EventInfo__)
        {
            // Every handler follows this pattern: it casts the event argument, enters the S+
            // execution context, sends any exception to ObjectCatchHandler, and always releases
            // the context in ObjectFinallyHandler.
            SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
                
                
                {
                    // The double negation reduces to CURRENTSTATUS == "Connect to Receiver", so
                    // this first branch is the logged-out case.
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  !=  "Connect to Receiver" ) ) ) ) 
                        { 
                        // The disconnect page is lowered before the login page is raised, so the
                        // two are never shown together by this handler.
                        DISCONNECTPAGE  .Value = (ushort) ( 0 ) ; 
                        LOGINPAGE  .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    else 
                        { 
                        // The disconnect page takes the friendly name, serial number and product
                        // name from BUTTONNAME slots 12, 11 and 10, which the login handler
                        // filled.
                        LOGINPAGE  .Value = (ushort) ( 0 ) ; 
                        FNAME  .UpdateValue ( BUTTONNAME [ 12 ]  ) ; 
                        SNUMBER  .UpdateValue ( BUTTONNAME [ 11 ]  ) ; 
                        // IP comes from the live input rather than a value saved at login. If
                        // IPADDRESS was changed after logging in, the page shows the new text.
                        IP  .UpdateValue ( IPADDRESS  ) ; 
                        PNAME  .UpdateValue ( BUTTONNAME [ 10 ]  ) ; 
                        DISCONNECTPAGE  .Value = (ushort) ( 1 ) ; 
                        } 
                    
                    
                }
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SPlusEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Lowers the login page only. The login state and any stored data stay as they are.
    /// </summary>
    object CLOSELOGINPAGE_OnPush_1(Object __EventInfo__)
    {
        SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
            
            
            {
                LOGINPAGE  .Value = (ushort) ( 0 ) ; 
            }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SPlusEventArg__); }
        return this;
        
    }
    
/// <summary>
/// Lowers the disconnect page only. It does not log out; CONFIRM does that.
/// </summary>
object CLOSEDISCONNECTPAGE_OnPush_2(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            DISCONNECTPAGE  .Value = (ushort) ( 0 ) ; 
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Logs in with AutoLogIn and then, if that reply contains "Success", fetches the device info with
/// RetrieveDeviceInfo. It parses that comma-separated reply into the product name, friendly name,
/// serial number and nine source entries, and publishes them to the panel.
/// </summary>
object LOGIN_OnPush_3(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            // The reply is stored in RESPONSE, which truncates it to 300 characters. Only the
            // presence of "Success" is checked next.
            RESPONSE  .UpdateValue ( METHODS . AutoLogIn (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() )  ) ; 
            // Find returns the 1-based position, or 0 when the text is absent. The negated "== 0"
            // test therefore enters this branch when "Success" appears anywhere in the reply, not
            // only at its start.
            if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Success" , RESPONSE ) == 0) ) ) ) 
                { 
                // Slot 0 records the successful login. CONFIRM and FunctionMain clear it back to
                // "".
                BUTTONNAME [ 0 ]  .UpdateValue ( "Success"  ) ; 
                NOTICEDISCONNECT  .UpdateValue ( "Logged in."  ) ; 
                NOTICELOGIN  .UpdateValue ( ""  ) ; 
                // S+ wait times are in hundredths of a second, so 200 schedules the callback about
                // 2 seconds later. The callback clears the "Logged in." notice and lowers the
                // login page, while this handler carries on with the lines below.
                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 200 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ;
                PROCESSMESSAGE  .UpdateValue ( "Processing..."  ) ; 
                // The state switches to logged in before the device info is fetched. If
                // RetrieveDeviceInfo fails, the module still counts as logged in, and the source
                // buttons keep their previous names.
                CURRENTSTATUS  .UpdateValue ( "Disconnect"  ) ; 
                LOGINSTATUS  .UpdateValue ( "Disconnect"  ) ; 
                // The rest of this branch reads this reply as comma-separated fields after a
                // "Success," prefix, in this order: product name, friendly name, serial number,
                // then nine source entries.
                RESPONSE  .UpdateValue ( METHODS . RetrieveDeviceInfo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() )  ) ; 
                if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Success" , RESPONSE ) == 0) ) ) ) 
                    { 
                    // Remove cuts everything up to and including the first "Success," from
                    // RESPONSE and returns the removed text. That returned text is overwritten by
                    // the next line; this call matters only because it consumes the prefix.
                    // Example: "Success,ProdX,Lobby,SN1,..." leaves "ProdX,Lobby,SN1,..." in
                    // RESPONSE.
                    TEMP  .UpdateValue ( Functions.Remove ( "Success," , RESPONSE )  ) ; 
                    // This takes the next field together with its comma, for example "ProdX,", and
                    // leaves RESPONSE starting at the following field.
                    TEMP  .UpdateValue ( Functions.Remove ( "," , RESPONSE )  ) ; 
                    // Left with length minus one drops the trailing comma: "ProdX," has 6
                    // characters and becomes "ProdX".
                    BUTTONNAME [ 10 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                    PRODUCTNAME  .UpdateValue ( BUTTONNAME [ 10 ]  ) ; 
                    PNAME  .UpdateValue ( BUTTONNAME [ 10 ]  ) ; 
                    // "Processing..." is cleared only when the product name is longer than one
                    // character. An empty or one-character name leaves the progress message on
                    // screen.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Length( BUTTONNAME [ 10 ] ) > 1 ) ) ) ) 
                        { 
                        PROCESSMESSAGE  .UpdateValue ( ""  ) ; 
                        } 
                    
                    // The second field is the friendly name, stored in slot 12 and shown on FNAME
                    // and FRIENDLYNAME.
                    TEMP  .UpdateValue ( Functions.Remove ( "," , RESPONSE )  ) ; 
                    BUTTONNAME [ 12 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                    FNAME  .UpdateValue ( BUTTONNAME [ 12 ]  ) ; 
                    FRIENDLYNAME  .UpdateValue ( BUTTONNAME [ 12 ]  ) ; 
                    // The third field is the serial number, stored in slot 11.
                    TEMP  .UpdateValue ( Functions.Remove ( "," , RESPONSE )  ) ; 
                    BUTTONNAME [ 11 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                    SNUMBER  .UpdateValue ( BUTTONNAME [ 11 ]  ) ; 
                    SERIALNUMBER  .UpdateValue ( BUTTONNAME [ 11 ]  ) ; 
                    // The IP outputs echo the typed address. The device reply does not supply one.
                    IP  .UpdateValue ( IPADDRESS  ) ; 
                    IPV4  .UpdateValue ( IPADDRESS  ) ; 
                    // The next nine fields fill slots 1 to 9 in order, so the nth source field in
                    // the reply belongs to button Bn.
                    for ( I  = (ushort) ( 1 ) ; I  <= (ushort) ( 9 ) ; I++ ) 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( "," , RESPONSE )  ) ; 
                        BUTTONNAME [ I ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // A field without ';' is used whole, both as the label and as the ConnectTo
                    // argument. A field with ';' is split.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 1 ] ) == 0) ) ) ) 
                        { 
                        BN1  .UpdateValue ( BUTTONNAME [ 1 ]  ) ; 
                        CONNECTSOURCE [ 1 ]  .UpdateValue ( BUTTONNAME [ 1 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        // Remove returns the text up to and including the first ';' and cuts it
                        // from BUTTONNAME[1]. Example: "Laptop;HDMI1" gives TEMP "Laptop;" and
                        // leaves "HDMI1" in the slot.
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 1 ] )  ) ; 
                        // The label drops the ';'. Here BN1 shows "Laptop", while B1 later sends
                        // the remaining "HDMI1" to ConnectTo.
                        BN1  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 1 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 2 is split by the same ';' rule into the BN2 label and the slot-2
                    // ConnectTo argument.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 2 ] ) == 0) ) ) ) 
                        { 
                        BN2  .UpdateValue ( BUTTONNAME [ 2 ]  ) ; 
                        CONNECTSOURCE [ 2 ]  .UpdateValue ( BUTTONNAME [ 2 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 2 ] )  ) ; 
                        BN2  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 2 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 3 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 3 ] ) == 0) ) ) ) 
                        { 
                        BN3  .UpdateValue ( BUTTONNAME [ 3 ]  ) ; 
                        CONNECTSOURCE [ 3 ]  .UpdateValue ( BUTTONNAME [ 3 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 3 ] )  ) ; 
                        BN3  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 3 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 4 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 4 ] ) == 0) ) ) ) 
                        { 
                        BN4  .UpdateValue ( BUTTONNAME [ 4 ]  ) ; 
                        CONNECTSOURCE [ 4 ]  .UpdateValue ( BUTTONNAME [ 4 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 4 ] )  ) ; 
                        BN4  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 4 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 5 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 5 ] ) == 0) ) ) ) 
                        { 
                        BN5  .UpdateValue ( BUTTONNAME [ 5 ]  ) ; 
                        CONNECTSOURCE [ 5 ]  .UpdateValue ( BUTTONNAME [ 5 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 5 ] )  ) ; 
                        BN5  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 5 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 6 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 6 ] ) == 0) ) ) ) 
                        { 
                        BN6  .UpdateValue ( BUTTONNAME [ 6 ]  ) ; 
                        CONNECTSOURCE [ 6 ]  .UpdateValue ( BUTTONNAME [ 6 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 6 ] )  ) ; 
                        BN6  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 6 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 7 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 7 ] ) == 0) ) ) ) 
                        { 
                        BN7  .UpdateValue ( BUTTONNAME [ 7 ]  ) ; 
                        CONNECTSOURCE [ 7 ]  .UpdateValue ( BUTTONNAME [ 7 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 7 ] )  ) ; 
                        BN7  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 7 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 8 is split by the same rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 8 ] ) == 0) ) ) ) 
                        { 
                        BN8  .UpdateValue ( BUTTONNAME [ 8 ]  ) ; 
                        CONNECTSOURCE [ 8 ]  .UpdateValue ( BUTTONNAME [ 8 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 8 ] )  ) ; 
                        BN8  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 8 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    // Source 9 is the last field read from the reply and is split by the same
                    // rule.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( ";" , BUTTONNAME [ 9 ] ) == 0) ) ) ) 
                        { 
                        BN9  .UpdateValue ( BUTTONNAME [ 9 ]  ) ; 
                        CONNECTSOURCE [ 9 ]  .UpdateValue ( BUTTONNAME [ 9 ]  ) ; 
                        } 
                    
                    else 
                        { 
                        TEMP  .UpdateValue ( Functions.Remove ( ";" , BUTTONNAME [ 9 ] )  ) ; 
                        BN9  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        CONNECTSOURCE [ 9 ]  .UpdateValue ( Functions.Left ( TEMP ,  (int) ( ( Functions.Length( TEMP ) - 1 ) ) )  ) ; 
                        } 
                    
                    } 
                
                else 
                    { 
                    // When RetrieveDeviceInfo does not report "Success", its raw reply is shown.
                    // The login state set above stays "Disconnect".
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            else 
                { 
                // A failed AutoLogIn changes only this notice. CURRENTSTATUS keeps its value and
                // no wait is scheduled.
                NOTICEDISCONNECT  .UpdateValue ( "Wrong credential, re-input again."  ) ; 
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}
    
/// <summary>
/// Runs when the two-second login wait expires. It clears the "Logged in." notice and lowers the
/// login page.
/// </summary>
public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
{
    try
    {
        Wait __LocalWait__ = (Wait)stateInfo;
        SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
        // The wait is taken off the module's wait list first, so this label can be created again
        // on the next login.
        __LocalWait__.RemoveFromList();
        
        NOTICEDISCONNECT  .UpdateValue ( ""  ) ; 
        LOGINPAGE  .Value = (ushort) ( 0 ) ; 
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
}

/// <summary>
/// Logs out locally. It lowers the disconnect page, restores every source slot to its placeholder,
/// and clears the device info and stored inputs, leaving the module in the same state as
/// FunctionMain. It does not call METHODS.
/// </summary>
object CONFIRM_OnPush_4(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            DISCONNECTPAGE  .Value = (ushort) ( 0 ) ; 
            // The placeholder text matters: the B handlers compare against exactly "No Source
            // Found" to refuse a switch.
            for ( I  = (ushort) ( 1 ) ; I  <= (ushort) ( 9 ) ; I++ ) 
                { 
                BUTTONNAME [ I ]  .UpdateValue ( "No Source Found"  ) ; 
                } 
            
            // The BN outputs are republished from the reset slots, so every button shows the
            // placeholder.
            BN1  .UpdateValue ( BUTTONNAME [ 1 ]  ) ; 
            BN2  .UpdateValue ( BUTTONNAME [ 2 ]  ) ; 
            BN3  .UpdateValue ( BUTTONNAME [ 3 ]  ) ; 
            BN4  .UpdateValue ( BUTTONNAME [ 4 ]  ) ; 
            BN5  .UpdateValue ( BUTTONNAME [ 5 ]  ) ; 
            BN6  .UpdateValue ( BUTTONNAME [ 6 ]  ) ; 
            BN7  .UpdateValue ( BUTTONNAME [ 7 ]  ) ; 
            BN8  .UpdateValue ( BUTTONNAME [ 8 ]  ) ; 
            BN9  .UpdateValue ( BUTTONNAME [ 9 ]  ) ; 
            // Slots 0 and 10 to 12 are cleared so the disconnect page cannot show the previous
            // device's details.
            BUTTONNAME [ 0 ]  .UpdateValue ( ""  ) ; 
            BUTTONNAME [ 10 ]  .UpdateValue ( ""  ) ; 
            BUTTONNAME [ 11 ]  .UpdateValue ( ""  ) ; 
            BUTTONNAME [ 12 ]  .UpdateValue ( ""  ) ; 
            NOTICELOGIN  .UpdateValue ( "Login required!"  ) ; 
            SWITCHSTATUS  .UpdateValue ( "No status yet"  ) ; 
            // This returns the shared state to logged out, so the source buttons answer with
            // "Login Required!" until the next successful login.
            CURRENTSTATUS  .UpdateValue ( "Connect to Receiver"  ) ; 
            LOGINSTATUS  .UpdateValue ( "connect to Receiver"  ) ; 
            PRODUCTNAME  .UpdateValue ( ""  ) ; 
            IPV4  .UpdateValue ( ""  ) ; 
            FRIENDLYNAME  .UpdateValue ( ""  ) ; 
            SERIALNUMBER  .UpdateValue ( ""  ) ; 
            EMPTY  .UpdateValue ( ""  ) ; 
            // The module's copies of the address and credentials are cleared, so the next login
            // uses newly entered values.
            IPADDRESS  .UpdateValue ( ""  ) ; 
            USERNAME  .UpdateValue ( ""  ) ; 
            PASSWORD  .UpdateValue ( ""  ) ; 
            NOTICEDISCONNECT  .UpdateValue ( ""  ) ; 
            IP  .UpdateValue ( ""  ) ; 
            }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Switches the receiver to source 1. It refuses when logged out or when slot 1 still holds the
/// placeholder; otherwise it calls ConnectTo with the slot-1 string.
/// </summary>
object B1_OnPush_5(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            // This is the logged-out state set by FunctionMain and CONFIRM. No call to METHODS is
            // made.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                // An exact match with the placeholder means login never filled this slot, so the
                // handler reports an error without contacting the device.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 1 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // The fourth argument is the slot-1 string. After a ';' split, this is the
                    // text after the ';', not the BN1 label.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 1 ]) . ToString() )  ) ; 
                    // Any reply containing "Current connection: " counts as success. The reply is
                    // then replaced by that prefix plus the CONNECTSOURCE[1] label, so the panel
                    // shows the label rather than the device's text.
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 1 ]  ) ; 
                        } 
                    
                    // On failure the device's raw reply is shown unchanged, and SWITCHSTATUS keeps
                    // its previous value.
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 2 and its CONNECTSOURCE label.
/// </summary>
object B2_OnPush_6(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 2 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-2 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 2 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 2 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 3.
/// </summary>
object B3_OnPush_7(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 3 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-3 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 3 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 3 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 4.
/// </summary>
object B4_OnPush_8(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 4 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-4 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 4 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 4 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 5.
/// </summary>
object B5_OnPush_9(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 5 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-5 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 5 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 5 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 6.
/// </summary>
object B6_OnPush_10(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 6 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-6 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 6 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 6 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 7.
/// </summary>
object B7_OnPush_11(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 7 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-7 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 7 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 7 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 8.
/// </summary>
object B8_OnPush_12(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 8 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-8 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 8 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 8 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Same flow as the B1 handler, for slot 9, the last source field parsed at login.
/// </summary>
object B9_OnPush_13(Object __EventInfo__)
{
    SignalEventArgs __SPlusEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SPlusEventArg__);
        
        
        {
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( CURRENTSTATUS  ==  "Connect to Receiver" ) ) ) ) 
                { 
                PROCESSMESSAGE  .UpdateValue ( "Login Required!"  ) ; 
                } 
            
            else 
                { 
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUTTONNAME [ 9 ]  ==  "No Source Found" ) ) ) ) 
                    { 
                    PROCESSMESSAGE  .UpdateValue ( "No Souce Found."  ) ; 
                    SWITCHSTATUS  .UpdateValue ( "Error"  ) ; 
                    } 
                
                else 
                    { 
                    // ConnectTo receives the slot-9 string.
                    RESPONSE  .UpdateValue ( METHODS . ConnectTo (  ((Crestron.Logos.SplusObjects.CrestronString)IPADDRESS) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)USERNAME) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)PASSWORD) . ToString() ,  ((Crestron.Logos.SplusObjects.CrestronString)BUTTONNAME [ 9 ]) . ToString() )  ) ; 
                    if ( !Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.Find( "Current connection: " , RESPONSE ) == 0) ) ) ) 
                        { 
                        SWITCHSTATUS  .UpdateValue ( "Success"  ) ; 
                        RESPONSE  .UpdateValue ( "Current connection: " + CONNECTSOURCE [ 9 ]  ) ; 
                        } 
                    
                    PROCESSMESSAGE  .UpdateValue ( RESPONSE  ) ; 
                    } 
                
                } 
            
            
        }
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SPlusEventArg__); }
    return this;
    
}

/// <summary>
/// Sets the start-up state to logged out, with placeholder source names and empty device fields.
/// This is the same state CONFIRM restores.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        NOTICELOGIN  .UpdateValue ( "Login reguired!"  ) ; 
        NOTICEDISCONNECT  .UpdateValue ( ""  ) ; 
        // The module's copies of the address and credentials start empty. A login before new
        // values arrive passes empty strings to AutoLogIn.
        IPADDRESS  .UpdateValue ( ""  ) ; 
        USERNAME  .UpdateValue ( ""  ) ; 
        PASSWORD  .UpdateValue ( ""  ) ; 
        SWITCHSTATUS  .UpdateValue ( "No status yet"  ) ; 
        PRODUCTNAME  .UpdateValue ( ""  ) ; 
        PNAME  .UpdateValue ( ""  ) ; 
        SNUMBER  .UpdateValue ( ""  ) ; 
        IP  .UpdateValue ( ""  ) ; 
        SERIALNUMBER  .UpdateValue ( ""  ) ; 
        IPV4  .UpdateValue ( ""  ) ; 
        FRIENDLYNAME  .UpdateValue ( ""  ) ; 
        // Slots 1 to 9 get the placeholder that the B handlers test for. Slot 0 and slots 10 to 12
        // are cleared just after.
        for ( I  = (ushort) ( 1 ) ; I  <= (ushort) ( 9 ) ; I++ ) 
            { 
            BUTTONNAME [ I ]  .UpdateValue ( "No Source Found"  ) ; 
            } 
        
        BN1  .UpdateValue ( BUTTONNAME [ 1 ]  ) ; 
        BN2  .UpdateValue ( BUTTONNAME [ 2 ]  ) ; 
        BN3  .UpdateValue ( BUTTONNAME [ 3 ]  ) ; 
        BN4  .UpdateValue ( BUTTONNAME [ 4 ]  ) ; 
        BN5  .UpdateValue ( BUTTONNAME [ 5 ]  ) ; 
        BN6  .UpdateValue ( BUTTONNAME [ 6 ]  ) ; 
        BN7  .UpdateValue ( BUTTONNAME [ 7 ]  ) ; 
        BN8  .UpdateValue ( BUTTONNAME [ 8 ]  ) ; 
        BN9  .UpdateValue ( BUTTONNAME [ 9 ]  ) ; 
        BUTTONNAME [ 0 ]  .UpdateValue ( ""  ) ; 
        BUTTONNAME [ 10 ]  .UpdateValue ( ""  ) ; 
        BUTTONNAME [ 11 ]  .UpdateValue ( ""  ) ; 
        BUTTONNAME [ 12 ]  .UpdateValue ( ""  ) ; 
        // Both the panel label and the internal state start as "Connect to Receiver", so the
        // toggle shows the login page first.
        LOGINSTATUS  .UpdateValue ( "Connect to Receiver"  ) ; 
        CURRENTSTATUS  .UpdateValue ( "Connect to Receiver"  ) ; 
        PROCESSMESSAGE  .UpdateValue ( ""  ) ; 
        EMPTY  .UpdateValue ( ""  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    

/// <summary>
/// Allocates the working strings, creates and registers every signal under its index constant,
/// builds the wait delegate, and binds each digital input's push handler. The handlers depend on
/// every field set here.
/// </summary>
public override void LogosSplusInitialize()
{
    // Socket and host-name resolution settings are handed to the platform's initial parameters.
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Capacities bound what each string can hold: RESPONSE keeps up to 300 characters of a device
    // reply, TEMP and each slot up to 100, and CURRENTSTATUS up to 20.
    RESPONSE  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 300, this );
    CREDENTIAL  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
    TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
    CURRENTSTATUS  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 20, this );
    // There are 13 slots, indices 0 to 12, because the handlers address up to BUTTONNAME[12].
    BUTTONNAME = new CrestronString[ 13 ];
    for( uint i = 0; i < 13; i++ )
        BUTTONNAME [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
    // There are 10 slots, so CONNECTSOURCE[1] to [9] line up with buttons B1 to B9.
    CONNECTSOURCE = new CrestronString[ 10 ];
    for( uint i = 0; i < 10; i++ )
        CONNECTSOURCE [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 100, this );
    
    // Each signal is created with its index constant and added to the list under that same key. A
    // mismatch would tie a panel signal to the wrong field.
    CONNECTORDISCONNECT = new DigitalInput( CONNECTORDISCONNECT__DigitalInput__, this );
    m_DigitalInputList.Add( CONNECTORDISCONNECT__DigitalInput__, CONNECTORDISCONNECT );
    
    B1 = new DigitalInput( B1__DigitalInput__, this );
    m_DigitalInputList.Add( B1__DigitalInput__, B1 );
    
    B2 = new DigitalInput( B2__DigitalInput__, this );
    m_DigitalInputList.Add( B2__DigitalInput__, B2 );
    
    B3 = new DigitalInput( B3__DigitalInput__, this );
    m_DigitalInputList.Add( B3__DigitalInput__, B3 );
    
    B4 = new DigitalInput( B4__DigitalInput__, this );
    m_DigitalInputList.Add( B4__DigitalInput__, B4 );
    
    B5 = new DigitalInput( B5__DigitalInput__, this );
    m_DigitalInputList.Add( B5__DigitalInput__, B5 );
    
    B6 = new DigitalInput( B6__DigitalInput__, this );
    m_DigitalInputList.Add( B6__DigitalInput__, B6 );
    
    B7 = new DigitalInput( B7__DigitalInput__, this );
    m_DigitalInputList.Add( B7__DigitalInput__, B7 );
    
    B8 = new DigitalInput( B8__DigitalInput__, this );
    m_DigitalInputList.Add( B8__DigitalInput__, B8 );
    
    B9 = new DigitalInput( B9__DigitalInput__, this );
    m_DigitalInputList.Add( B9__DigitalInput__, B9 );
    
    CLOSELOGINPAGE = new DigitalInput( CLOSELOGINPAGE__DigitalInput__, this );
    m_DigitalInputList.Add( CLOSELOGINPAGE__DigitalInput__, CLOSELOGINPAGE );
    
    CLOSEDISCONNECTPAGE = new DigitalInput( CLOSEDISCONNECTPAGE__DigitalInput__, this );
    m_DigitalInputList.Add( CLOSEDISCONNECTPAGE__DigitalInput__, CLOSEDISCONNECTPAGE );
    
    LOGIN = new DigitalInput( LOGIN__DigitalInput__, this );
    m_DigitalInputList.Add( LOGIN__DigitalInput__, LOGIN );
    
    CONFIRM = new DigitalInput( CONFIRM__DigitalInput__, this );
    m_DigitalInputList.Add( CONFIRM__DigitalInput__, CONFIRM );
    
    LOGINPAGE = new DigitalOutput( LOGINPAGE__DigitalOutput__, this );
    m_DigitalOutputList.Add( LOGINPAGE__DigitalOutput__, LOGINPAGE );
    
    DISCONNECTPAGE = new DigitalOutput( DISCONNECTPAGE__DigitalOutput__, this );
    m_DigitalOutputList.Add( DISCONNECTPAGE__DigitalOutput__, DISCONNECTPAGE );
    
    // The 32 sets each input's maximum length; longer input is not held in full.
    IPADDRESS = new StringInput( IPADDRESS__AnalogSerialInput__, 32, this );
    m_StringInputList.Add( IPADDRESS__AnalogSerialInput__, IPADDRESS );
    
    USERNAME = new StringInput( USERNAME__AnalogSerialInput__, 32, this );
    m_StringInputList.Add( USERNAME__AnalogSerialInput__, USERNAME );
    
    PASSWORD = new StringInput( PASSWORD__AnalogSerialInput__, 32, this );
    m_StringInputList.Add( PASSWORD__AnalogSerialInput__, PASSWORD );
    
    // String outputs are registered the same way, keyed by their AnalogSerialOutput constants.
    LOGINSTATUS = new StringOutput( LOGINSTATUS__AnalogSerialOutput__, this );
    m_StringOutputList.Add( LOGINSTATUS__AnalogSerialOutput__, LOGINSTATUS );
    
    SWITCHSTATUS = new StringOutput( SWITCHSTATUS__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SWITCHSTATUS__AnalogSerialOutput__, SWITCHSTATUS );
    
    NOTICELOGIN = new StringOutput( NOTICELOGIN__AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOTICELOGIN__AnalogSerialOutput__, NOTICELOGIN );
    
    NOTICEDISCONNECT = new StringOutput( NOTICEDISCONNECT__AnalogSerialOutput__, this );
    m_StringOutputList.Add( NOTICEDISCONNECT__AnalogSerialOutput__, NOTICEDISCONNECT );
    
    BN1 = new StringOutput( BN1__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN1__AnalogSerialOutput__, BN1 );
    
    BN2 = new StringOutput( BN2__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN2__AnalogSerialOutput__, BN2 );
    
    BN3 = new StringOutput( BN3__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN3__AnalogSerialOutput__, BN3 );
    
    BN4 = new StringOutput( BN4__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN4__AnalogSerialOutput__, BN4 );
    
    BN5 = new StringOutput( BN5__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN5__AnalogSerialOutput__, BN5 );
    
    BN6 = new StringOutput( BN6__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN6__AnalogSerialOutput__, BN6 );
    
    BN7 = new StringOutput( BN7__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN7__AnalogSerialOutput__, BN7 );
    
    BN8 = new StringOutput( BN8__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN8__AnalogSerialOutput__, BN8 );
    
    BN9 = new StringOutput( BN9__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BN9__AnalogSerialOutput__, BN9 );
    
    PRODUCTNAME = new StringOutput( PRODUCTNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( PRODUCTNAME__AnalogSerialOutput__, PRODUCTNAME );
    
    IPV4 = new StringOutput( IPV4__AnalogSerialOutput__, this );
    m_StringOutputList.Add( IPV4__AnalogSerialOutput__, IPV4 );
    
    FRIENDLYNAME = new StringOutput( FRIENDLYNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( FRIENDLYNAME__AnalogSerialOutput__, FRIENDLYNAME );
    
    SERIALNUMBER = new StringOutput( SERIALNUMBER__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SERIALNUMBER__AnalogSerialOutput__, SERIALNUMBER );
    
    PROCESSMESSAGE = new StringOutput( PROCESSMESSAGE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( PROCESSMESSAGE__AnalogSerialOutput__, PROCESSMESSAGE );
    
    FNAME = new StringOutput( FNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( FNAME__AnalogSerialOutput__, FNAME );
    
    IP = new StringOutput( IP__AnalogSerialOutput__, this );
    m_StringOutputList.Add( IP__AnalogSerialOutput__, IP );
    
    SNUMBER = new StringOutput( SNUMBER__AnalogSerialOutput__, this );
    m_StringOutputList.Add( SNUMBER__AnalogSerialOutput__, SNUMBER );
    
    PNAME = new StringOutput( PNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( PNAME__AnalogSerialOutput__, PNAME );
    
    EMPTY = new StringOutput( EMPTY__AnalogSerialOutput__, this );
    m_StringOutputList.Add( EMPTY__AnalogSerialOutput__, EMPTY );
    
    // This wraps the callback so that CreateWait in the login handler can schedule it by label.
    __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
    
    
    // CONNECTORDISCONNECT, the two close inputs, LOGIN, CONFIRM and B1 to B9 each get a push
    // handler.
    CONNECTORDISCONNECT.OnDigitalPush.Add( new InputChangeHandlerWrapper( CONNECTORDISCONNECT_OnPush_0, true ) );
    CLOSELOGINPAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( CLOSELOGINPAGE_OnPush_1, true ) );
    CLOSEDISCONNECTPAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( CLOSEDISCONNECTPAGE_OnPush_2, true ) );
    LOGIN.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOGIN_OnPush_3, true ) );
    CONFIRM.OnDigitalPush.Add( new InputChangeHandlerWrapper( CONFIRM_OnPush_4, true ) );
    B1.OnDigitalPush.Add( new InputChangeHandlerWrapper( B1_OnPush_5, true ) );
    B2.OnDigitalPush.Add( new InputChangeHandlerWrapper( B2_OnPush_6, true ) );
    B3.OnDigitalPush.Add( new InputChangeHandlerWrapper( B3_OnPush_7, true ) );
    B4.OnDigitalPush.Add( new InputChangeHandlerWrapper( B4_OnPush_8, true ) );
    B5.OnDigitalPush.Add( new InputChangeHandlerWrapper( B5_OnPush_9, true ) );
    B6.OnDigitalPush.Add( new InputChangeHandlerWrapper( B6_OnPush_10, true ) );
    B7.OnDigitalPush.Add( new InputChangeHandlerWrapper( B7_OnPush_11, true ) );
    B8.OnDigitalPush.Add( new InputChangeHandlerWrapper( B8_OnPush_12, true ) );
    B9.OnDigitalPush.Add( new InputChangeHandlerWrapper( B9_OnPush_13, true ) );
    
    // The custom attribute list is built for the NVRAM structure, which has no fields, and the
    // structure is then set as the module's NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the SwapConnections instance that every login and switch handler calls through METHODS.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    METHODS  = new Extio3API.SwapConnections();
    
    
}

/// <summary>
/// All construction work is done by SplusObject; fields are filled later by the two initialize
/// overrides.
/// </summary>
public UserModuleClass_EXTIO3CRESTRONMODULE ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName , ReferenceID, nEncodingType ) {}


/// <summary>
/// An empty non-volatile structure. It exists so the module has an NVRAM object to assign, but
/// stores nothing.
/// </summary>
[SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {

        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
/// <summary>
/// Returns 1 for null and 0 otherwise, giving an integer truth value in place of a bool.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool. Wait takes a timeout in
/// milliseconds.
/// </summary>
public class __CEvent__ : CEvent
{ 
    public __CEvent__() : base() {}
    public new void Close() { base.Close(); }
    public new int Reset() { return base.Reset() ? 1 : 0; } 
    public new int Set() { return base.Set() ? 1 : 0; } 
    public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; } 
    
} 
 
/// <summary>
/// Wraps CMutex so that WaitForMutex returns 1 or 0 instead of bool, and Close and ReleaseMutex
/// call straight through.
/// </summary>
public class __CMutex__ : CMutex
{ 
    public __CMutex__() : base() {}
    public new void Close() { base.Close(); }
    public new void ReleaseMutex() { base.ReleaseMutex(); } 
    public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; } 
    
} 
}
}
