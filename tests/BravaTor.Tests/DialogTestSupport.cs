using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConnectionLibrary;
using Xunit;

// The dialogs share statics (TheMainForm, ExclusionList, Temperature.CurrentScale) and modal loops.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BravaTor.Tests
{
    /// <summary>
    /// Test-side laser behind a Communicator: a query "KEY? args" answers Values[KEY] then OK (ERR-100
    /// when KEY is unknown); a set "KEY value" stores the value and answers OK.
    /// </summary>
    public class FakeLaserComm : Communicator
    {
        public readonly List<string> Sent = new List<string>();
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "SYST:INF:FVER", "2.0.13" }, { "SYST:CAL:MODE", "OFF" }, { "SYST:INF:NICK", "Fake" },
            { "SYST:STAT", "00000000" }, { "SYST:FAUL", "00000000" },
        };
        readonly Queue<string> Lines = new Queue<string>();

        public FakeLaserComm() : base("FAKE") { Log = new LoggerDeferred("FAKE"); }

        public override void Open() { ++NestedOpens; }
        public override void Close() { if (NestedOpens > 0) --NestedOpens; }

        protected override void WriteLine(string data)
        {
            lock (Lines)
            {
                Sent.Add(data);
                int q = data.IndexOf('?');
                string value;
                if (q >= 0)
                {
                    if (Values.TryGetValue(data.Substring(0, q), out value)) { Lines.Enqueue(value); Lines.Enqueue("OK"); }
                    else Lines.Enqueue("ERR-100");
                    return;
                }
                int sp = data.IndexOf(' ');
                if (sp > 0) Values[data.Substring(0, sp)] = data.Substring(sp + 1);
                Lines.Enqueue("OK");
            }
        }

        protected override string ReadLine()
        {
            lock (Lines)
            {
                if (Lines.Count == 0) throw new TimeoutException("no reply");
                return Lines.Dequeue();
            }
        }
    }

    static class Ui
    {
        /// <summary>
        /// Errors the app reports through Globals.ErrorReporter (otherwise a message box).
        /// </summary>
        public static readonly List<string> Reported = new List<string>();

        static Ui()
        {
            Globals.ErrorReporter = m => { lock (Reported) Reported.Add(m); };
        }

        public static LX_Laser NewLx(out FakeLaserComm comm)
        {
            comm = new FakeLaserComm();
            return new LX_Laser(comm);
        }

        /// <summary>
        /// The main form with the device selected in its device list.
        /// </summary>
        public static global::BravaTor.BravaTor NewMainForm(Device selected = null)
        {
            var main = new global::BravaTor.BravaTor();
            if (selected != null)
                Select(main, selected);
            return main;
        }

        public static void Select(global::BravaTor.BravaTor main, Device device)
        {
            typeof(global::BravaTor.BravaTor).GetField("DeviceNames_SelectedItem", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(main, new DeviceListBoxItem(new ListBox(), device));
        }

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Field<T>(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }

        /// <summary>
        /// Clicks the buttons, in turn, of the form named formName while the modal loop that shows
        /// it runs: each once it is enabled. A form still open after 15 s is closed with Abort, and
        /// the failure is thrown again by Rethrow.
        /// </summary>
        public static Answer Clicks(string formName, params string[] buttons)
        {
            return When(formName, buttons.Select(b => (Func<Form, bool>)(f =>
            {
                var button = Find<Button>(f, b);
                if (!button.Enabled) return false;
                button.PerformClick();
                return true;
            })).ToArray());
        }

        /// <summary>
        /// Runs the steps on the form named formName once it is shown, from a timer of the modal
        /// loop that shows it; a step returning false is tried again on the next tick.
        /// </summary>
        public static Answer When(string formName, params Func<Form, bool>[] steps)
        {
            var answer = new Answer();
            var timer = new Timer { Interval = 50 };
            var until = DateTime.Now.AddSeconds(15);
            int next = 0;
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == formName && f.Visible);
                try
                {
                    if (DateTime.Now > until)
                        throw new TimeoutException(formName + (form == null ? " never shown" : " still open: " + string.Join(" | ", form.Controls.Cast<Control>().Select(c => c.Text + (c.Enabled ? "" : "(off)")))));
                    if (form == null) return;
                    if (next < steps.Length && steps[next](form)) next++;
                    if (next >= steps.Length) { timer.Stop(); timer.Dispose(); }
                }
                catch (Exception x)
                {
                    timer.Stop(); timer.Dispose();
                    answer.Error = x;
                    if (form != null) form.DialogResult = DialogResult.Abort;
                }
            };
            timer.Start();
            return answer;
        }
    }

    class Answer
    {
        public Exception Error;
        public void Rethrow() { if (Error != null) throw Error; }
    }
}
