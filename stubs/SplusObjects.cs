// Stand-in for the control processor's runtime, written from what the module calls. Traces go to
// the console. For the host's part, AnalogInput.Set drives an input and StringOutput.Value is the
// text an output last sent.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public abstract class SplusObject
    {
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding ) { }
        public abstract object FunctionMain( object obj );
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( e ); }
        protected void ObjectFinallyHandler( SignalEventArgs args = null ) { }
        protected void Trace( string format, params object[] args ) { Console.WriteLine( string.Format( format, args ).TrimEnd() ); }
        protected void MakeString( CrestronString target, string format, params object[] args ) { target.SetText( string.Format( format, args ) ); }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class CrestronString
    {
        readonly int maxLength;
        string text = "";
        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) { this.maxLength = maxLength; }
        internal void SetText( string value ) { text = value.Length > maxLength ? value.Substring( 0, maxLength ) : value; }
        public override string ToString() { return text; }
    }

    public class InOutArray<T>
    {
        readonly T[] slots;
        public InOutArray( int size, SplusObject owner ) { slots = new T[size]; }
        public T this[uint slot] { get { return slots[slot - 1]; } set { slots[slot - 1] = value; } }
    }

    public class AnalogInput
    {
        readonly int slot;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }
        public AnalogInput( uint join, uint arrayBaseJoin, SplusObject owner ) { slot = (int)( join - arrayBaseJoin ) + 1; }

        public void Set( ushort value )
        {
            UshortValue = value;
            foreach ( InputChangeHandlerWrapper wrapper in OnAnalogChange )
                wrapper.Handler( new SignalEventArgs( slot ) );
        }
    }

    public class AnalogOutput
    {
        public AnalogOutput( uint join, SplusObject owner ) { }
    }

    public class StringOutput
    {
        public string Value { get; private set; }
        public StringOutput( uint join, SplusObject owner ) { }
        public void UpdateValue( CrestronString value ) { Value = value.ToString(); }
    }

    public class InputChangeHandlerWrapper
    {
        public readonly Func<object, object> Handler;
        public InputChangeHandlerWrapper( Func<object, object> handler, bool ignored ) { Handler = handler; }
    }

    public class SignalEventArgs
    {
        public readonly int Slot;
        public SignalEventArgs( int slot ) { Slot = slot; }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int index, bool first, bool second ) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) { }
        public void PopulateCustomAttributeList( bool flag ) { }
    }

    public class SocketInfo
    {
        public object ResolveHostName;
        public SocketInfo( int id, SplusObject owner ) { }
    }

    public static class InitialParametersClass
    {
        public static object ResolveHostName;
    }
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static int GetLastModifiedArrayIndex( Crestron.Logos.SplusObjects.SignalEventArgs args ) { return args.Slot; }
    }
}
