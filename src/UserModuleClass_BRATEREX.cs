/*
 * Turns eight analog inputs into text switching commands for a video matrix. Each input stands for
 * one output, and its value picks the source for that output. LogosSplusInitialize builds the
 * 1-based signal arrays and attaches one shared change handler to every input. When an input
 * changes, the handler reads which input changed and its new value, and passes both to
 * COMMANDSWITCHVIDEO. That method formats the command and sends it out on the COMMAND string
 * output.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_BRATEREX
{
    public class UserModuleClass_BRATEREX : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {
            public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Declares no fields; it is built in LogosSplusInitialize and then handed to the base
        /// NVRAM property.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Signal numbers are counted separately for each kind of signal, so the analog inputs and
        /// the string output can both start at 0; the feedback analog outputs start at 1.
        /// </summary>
        const uint VIDEOOUTPUT__AnalogSerialInput__ = 0;
        const uint COMMAND__AnalogSerialOutput__ = 0;
        const uint VIDEOOUTPUTFEEDBACK__AnalogSerialOutput__ = 1;
        
        InOutArray<AnalogInput> VIDEOOUTPUT;
        StringOutput COMMAND;
        InOutArray<AnalogOutput> VIDEOOUTPUTFEEDBACK;
        /// <summary>
        /// IN is the 1-based source number and OUT is the 1-based output number; the command text
        /// is held in a 64-character ASCII buffer before it is traced and sent out.
        /// </summary>
        private void COMMANDSWITCHVIDEO (  SplusExecutionContext __context__, ushort IN , ushort OUT )
            { 
            CrestronString BUFFER;
            BUFFER  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 64, this );
            
            __context__.SourceCodeLine = 86;
            // Both numbers are shifted to zero-based for the command text. Output 3 set to source
            // 5 gives "#video_d out2 source=4". A source of 0 becomes -1 after the cast to short,
            // so the text reads "source=-1".
            MakeString ( BUFFER , "#video_d out{0:d} source={1:d}", (short)( (OUT - 1) ) , (short)( (IN - 1) ) ) ; 
            __context__.SourceCodeLine = 88;
            Trace( "DEBUG [CommandSwitchVideo]: input  = {0:d}", (short)( IN )) ; 
            __context__.SourceCodeLine = 89;
            Trace( "DEBUG [CommandSwitchVideo]: output = {0:d}", (short)( OUT )) ; 
            __context__.SourceCodeLine = 90;
            Trace( "DEBUG [CommandSwitchVideo]: buffer = {0}", BUFFER ) ; 
            __context__.SourceCodeLine = 91;
            COMMAND  .UpdateValue ( BUFFER  ) ; 
            
            }
            
        /// <summary>
        /// Every one of the eight inputs shares this handler. The position of the changed input
        /// chooses the output, and its value chooses the source. For example, input 3 set to 5
        /// calls COMMANDSWITCHVIDEO(IN 5, OUT 3).
        /// </summary>
        object VIDEOOUTPUT_OnChange_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                ushort INDEX = 0;
                ushort VALUE = 0;
                
                
                __context__.SourceCodeLine = 105;
                // The index is 1-based, which matches the VIDEOOUTPUT[i+1] layout, so it can index
                // the array and serve as the output number directly.
                INDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                __context__.SourceCodeLine = 106;
                VALUE = (ushort) ( VIDEOOUTPUT[ INDEX ] .UshortValue ) ; 
                __context__.SourceCodeLine = 107;
                // The argument order is reversed on purpose: the value goes in as the source (IN)
                // and the index goes in as the output (OUT).
                COMMANDSWITCHVIDEO (  __context__ , (ushort)( VALUE ), (ushort)( INDEX )) ; 
                
                
            }
            catch (Exception __e__) { ObjectCatchHandler(__e__); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    
    /// <summary>
    /// The startup routine does nothing but write a boot trace message.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            
            __context__.SourceCodeLine = 117;
            Trace( "DEBUG [GLOBAL]: system boots up!\r\n") ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
    /// <summary>
    /// Creates every signal before any handler is attached, so the handler loop always finds all
    /// eight inputs in place.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        VIDEOOUTPUT = new InOutArray<AnalogInput>( 8, this );
        // Array slot i+1 holds signal number i, so slot 1 is signal 0.
        for( uint i = 0; i < 8; i++ )
        {
            VIDEOOUTPUT[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( VIDEOOUTPUT__AnalogSerialInput__ + i, VIDEOOUTPUT__AnalogSerialInput__, this );
            m_AnalogInputList.Add( VIDEOOUTPUT__AnalogSerialInput__ + i, VIDEOOUTPUT[i+1] );
        }
        
        VIDEOOUTPUTFEEDBACK = new InOutArray<AnalogOutput>( 8, this );
        for( uint i = 0; i < 8; i++ )
        {
            VIDEOOUTPUTFEEDBACK[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( VIDEOOUTPUTFEEDBACK__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( VIDEOOUTPUTFEEDBACK__AnalogSerialOutput__ + i, VIDEOOUTPUTFEEDBACK[i+1] );
        }
        
        COMMAND = new Crestron.Logos.SplusObjects.StringOutput( COMMAND__AnalogSerialOutput__, this );
        m_StringOutputList.Add( COMMAND__AnalogSerialOutput__, COMMAND );
        
        // The same wrapped handler is registered on all eight inputs, so any single change reaches
        // VIDEOOUTPUT_OnChange_0.
        for( uint i = 0; i < 8; i++ )
            VIDEOOUTPUT[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( VIDEOOUTPUT_OnChange_0, false ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // The NVRAM object is published only after its attribute list has been filled.
        NVRAM = _SplusNVRAM;
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Turns the boolean results of CEvent into integers, 1 for true and 0 for false.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ){ return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
    /// <summary>
    /// Turns the boolean result of WaitForMutex into an integer, 1 for true and 0 for false.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
        public UserModuleClass_BRATEREX ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        /// <summary>
        /// Returns 1 for a null reference and 0 for any other value.
        /// </summary>
        public int IsNull ( object obj ){ return (obj == null) ? 1 : 0; }
        
    }
    
}
