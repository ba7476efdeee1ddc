// Does the processor's part for the EXTIO3 user module: creates and starts it, then reads lines from standard
// input: "IPADDRESS <text>", "USERNAME <text>" or "PASSWORD <text>" sets that string input, and a digital
// input's name (LOGIN, B1..B9, CONNECTORDISCONNECT, ...) pushes it. Each output prints as it changes.
using System;
using Crestron.Logos.SplusObjects;
using UserModule_EXTIO3CRESTRONMODULE;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            var module = new UserModuleClass_EXTIO3CRESTRONMODULE("EXTIO3", "1", CrestronStringEncoding.eEncodingASCII);
            module.OutputChanged += (name, value) => Console.WriteLine(name + " = " + value);
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            module.FunctionMain(null);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                switch (module.Signal(words[0]))
                {
                    case StringInput input: input.UpdateValue(words.Length > 1 ? words[1] : ""); break;
                    case DigitalInput button: button.Push(); break;
                    default: Console.WriteLine("No input named " + words[0]); break;
                }
            }
        }
    }
}
