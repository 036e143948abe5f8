using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Melroro.Tests
{
    /// <summary>
    /// Works a screen as a user does: its event handlers and controls by name, and the modal
    /// dialogs that a step shows answered in order (each handler gets the next one; message
    /// boxes' texts are kept in Shown).
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private readonly Queue<Action<Form>> handlers;
        private readonly List<Form> seen = new List<Form>();
        /// <summary>
        /// Holds dialogs that were answered but not yet hidden, so one still open on a later tick
        /// is not answered again.
        /// </summary>
        private readonly List<Form> open = new List<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so dialogs are only answered while
        /// messages are pumped, as inside ShowDialog or WaitFor.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        public readonly List<string> Shown = new List<string>();

        public Ui(params Action<Form>[] handlers)
        {
            this.handlers = new Queue<Action<Form>>(handlers);
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Setting DialogResult closes a modal form with that result.
        /// </summary>
        public static Action<Form> Answer(DialogResult result) => form => form.DialogResult = result;

        /// <summary>Runs an event handler of the control, as its button does.</summary>
        public static void Click(object control, string handler)
        {
            try
            {
                control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Invoke(control, new object[] { control, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                // The test sees the handler's own exception instead of the reflection wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>A field of the control, as the designer named it.</summary>
        public static T Get<T>(object control, string field)
        {
            // GetField does not return private fields declared on a base class, so each type up
            // the chain is asked.
            for (Type type = control.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null) return (T)info.GetValue(control);
            }
            throw new MissingFieldException(field);
        }

        /// <summary>Lets the screens run until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private void Tick(object sender, EventArgs e)
        {
            // The forms are copied first, because answering may open or close forms while
            // OpenForms is walked.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                // The program closes its progress form itself.
                if (form.Modal && form.Visible && !open.Contains(form) && handlers.Count > 0 && !(form is Melroro.BusinessCommon.Views.Examing.ProgressForm))
                {
                    open.Add(form);
                    if (!seen.Contains(form)) seen.Add(form);
                    EventHandler closed = null;
                    closed = (o, args) =>
                    {
                        // VisibleChanged also fires when the form is shown; only hiding counts as
                        // closed.
                        if (form.Visible) return;
                        open.Remove(form);
                        form.VisibleChanged -= closed;
                    };
                    form.VisibleChanged += closed;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Forms without that field are recorded by their type name.
                    Shown.Add(text == null ? form.GetType().Name : (string)text.GetValue(form));
                    Action<Form> handler = handlers.Dequeue();
                    form.BeginInvoke(handler, form);
                }
            }
        }

        /// <summary>Stops answering; the dialogs shown are let go of their owner, which Mono's finalizer trips over.</summary>
        public void Dispose()
        {
            timer.Dispose();
            foreach (Form form in seen) form.Owner = null;
        }
    }
}
