/*
 * Tests the module through the stub runtime. Start builds and initializes the module as the
 * example host does and captures its traces. The tests then set analog inputs and read the single
 * string output, and check the module's event, mutex and null check, which answer 1 or 0.
 */
using System;
using System.IO;
using Crestron.Logos.SplusObjects;
using UserModule_BRATEREX;
using Xunit;

// One class, so that the tests that read the console run one after another.
public class ModuleTests
{
    // Starts the module as the example host does; its traces go to the given writer.
    static UserModuleClass_BRATEREX Start( StringWriter console )
    {
        // Console.SetOut replaces the writer for the whole process, so from here on the stub's
        // Trace output goes into the given StringWriter.
        Console.SetOut( console );
        var module = new UserModuleClass_BRATEREX( "BRATEREX", "1", CrestronStringEncoding.eEncodingASCII );
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        module.FunctionMain( null );
        return module;
    }

    [Fact]
    public void StartTracesBootAndRegistersJoins()
    {
        var console = new StringWriter();
        var module = Start( console );
        Assert.Contains( "DEBUG [GLOBAL]: system boots up!", console.ToString() );
        Assert.Equal( new uint[] { 0, 1, 2, 3, 4, 5, 6, 7 }, module.m_AnalogInputList.Keys );
        Assert.Equal( new uint[] { 1, 2, 3, 4, 5, 6, 7, 8 }, module.m_AnalogOutputList.Keys );
        Assert.Equal( new uint[] { 0 }, module.m_StringOutputList.Keys );
    }

    [Fact]
    public void RouteSendsZeroBasedCommandAndTracesReceivedValues()
    {
        var console = new StringWriter();
        var module = Start( console );
        module.m_AnalogInputList[2].Set( 5 );
        Assert.Equal( "#video_d out2 source=4", module.m_StringOutputList[0].Value );
        // Removing the trace prefix leaves three lines to match as one block. Key 2 is reported as
        // output 3, and the command takes one off both output and source, so 5 becomes source=4.
        Assert.Contains( "input  = 5\noutput = 3\nbuffer = #video_d out2 source=4", console.ToString().Replace( "DEBUG [CommandSwitchVideo]: ", "" ) );
        module.m_AnalogInputList[0].Set( 0 );
        // A source of 0 is asserted to give source=-1, so a zero source is not clamped.
        Assert.Equal( "#video_d out0 source=-1", module.m_StringOutputList[0].Value );
    }

    [Fact]
    public void EventMutexAndIsNullAnswerOneOrZero()
    {
        var wait = new UserModuleClass_BRATEREX.__CEvent__();
        Assert.Equal( 0, wait.Wait( 0 ) );
        Assert.Equal( 1, wait.Set() );
        Assert.Equal( 1, wait.Wait( 0 ) );
        // The stub event wraps an AutoResetEvent, so the successful Wait above used up the signal.
        // It is set again so that Reset has a signal to clear.
        wait.Set();
        Assert.Equal( 1, wait.Reset() );
        Assert.Equal( 0, wait.Wait( 0 ) );
        wait.Close();

        var mutex = new UserModuleClass_BRATEREX.__CMutex__();
        Assert.Equal( 1, mutex.WaitForMutex() );
        mutex.ReleaseMutex();
        mutex.Close();

        var module = Start( new StringWriter() );
        Assert.Equal( 1, module.IsNull( null ) );
        Assert.Equal( 0, module.IsNull( module ) );
    }
}
