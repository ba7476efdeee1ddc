// Stands in for Crestron's SIMPL+ runtime (Crestron.Logos.SplusObjects and Crestron.Logos.SplusLibrary): the
// signals, strings, waits and string functions that a compiled SIMPL+ module uses, and the processor's side
// that joins its signals: set a string input, push a digital input, learn of each output's change.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public abstract class SplusObject
    {
        const BindingFlags SignalFields = BindingFlags.Instance | BindingFlags.NonPublic;
        readonly string instanceName;

        public delegate void WaitFunction(object stateInfo);

        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        // The processor's side: each output's change, by the name the module declares it under.
        public event Action<string, string> OutputChanged;

        public SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
        {
            instanceName = InstanceName;
        }

        public abstract object FunctionMain(object __obj__);
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        // The processor's side: a signal by the name the module declares it under, or null.
        public object Signal(string name)
        {
            FieldInfo field = GetType().GetField(name, SignalFields);
            return field == null ? null : field.GetValue(this);
        }

        internal void OnOutputChanged(object output, string value)
        {
            Action<string, string> changed = OutputChanged;
            if (changed == null)
                return;
            foreach (FieldInfo field in GetType().GetFields(SignalFields))
            {
                if (field.GetValue(this) == output)
                    changed(field.Name, value);
            }
        }

        protected SplusExecutionContext SplusThreadStartCode(object eventOrWait) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler(Exception e) { CrestronConsole.PrintLine(instanceName + ": " + e); }
        protected void ObjectFinallyHandler(SignalEventArgs args = null) { }

        // Runs the callback once, hundredths of a second from now.
        protected void CreateWait(string name, int hundredths, WaitFunction callback)
        {
            new Thread(() => { Thread.Sleep(hundredths * 10); callback(new Wait()); }) { Name = name }.Start();
        }
    }

    public class SplusExecutionContext
    {
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public class Wait
    {
        // Nothing here cancels a pending wait, so there is no list to leave.
        public void RemoveFromList() { }
    }

    public class InputChangeHandlerWrapper
    {
        public readonly Func<object, object> Handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool synchronous) { Handler = handler; }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner) { }

        // The processor's side: a press of the button joined to this input.
        public void Push()
        {
            foreach (InputChangeHandlerWrapper wrapper in OnDigitalPush)
                wrapper.Handler(new SignalEventArgs());
        }
    }

    public class DigitalOutput
    {
        readonly SplusObject owner;
        ushort value;

        public DigitalOutput(uint index, SplusObject owner) { this.owner = owner; }

        public ushort Value
        {
            get { return value; }
            set { this.value = value; owner.OnOutputChanged(this, value.ToString()); }
        }
    }

    public class CrestronString
    {
        string value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) { }

        public void UpdateValue(string newValue) { value = newValue; }
        public override string ToString() { return value; }
        public static implicit operator string(CrestronString text) { return text.value; }
    }

    public class StringInput : CrestronString
    {
        public StringInput(uint index, int maxLength, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, maxLength, owner) { }
    }

    public class StringOutput
    {
        readonly SplusObject owner;

        public StringOutput(uint index, SplusObject owner) { this.owner = owner; }

        public string Value { get; private set; }

        public void UpdateValue(string value)
        {
            Value = value;
            owner.OnOutputChanged(this, value);
        }
    }

    public class SocketInfo
    {
        public readonly bool ResolveHostName = true;

        public SocketInfo(int socketCount, SplusObject owner) { }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName { get; set; }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isArray) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject __caller__) { }

        public void PopulateCustomAttributeList(bool nvram) { }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }

        // The 1-based position of match in source, or 0.
        public static int Find(string match, string source) { return source.IndexOf(match, StringComparison.Ordinal) + 1; }

        // Cuts the text up to and including match out of source and returns it, or "" when source lacks it.
        public static string Remove(string match, CrestronString source)
        {
            string text = source;
            int position = Find(match, text);
            if (position == 0)
                return "";
            int end = position - 1 + match.Length;
            source.UpdateValue(text.Substring(end));
            return text.Substring(0, end);
        }

        public static string Left(string source, int length) { return length < 1 ? "" : source.Substring(0, Math.Min(length, source.Length)); }
        public static int Length(string source) { return source.Length; }
    }
}
