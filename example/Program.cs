// Does the processor's part: creates and starts the module, then for each argument OUTPUT=SOURCE
// sets VIDEOOUTPUT[OUTPUT] (join OUTPUT-1) to SOURCE and prints the text sent on COMMAND.
using System;
using Crestron.Logos.SplusObjects;
using UserModule_BRATEREX;

var module = new UserModuleClass_BRATEREX( "BRATEREX", "1", CrestronStringEncoding.eEncodingASCII );
module.LogosSplusInitialize();
module.LogosSimplSharpInitialize();
module.FunctionMain( null );
foreach ( string route in args )
{
    string[] parts = route.Split( '=' );
    module.m_AnalogInputList[uint.Parse( parts[0] ) - 1].Set( ushort.Parse( parts[1] ) );
    Console.WriteLine( module.m_StringOutputList[0].Value );
}
