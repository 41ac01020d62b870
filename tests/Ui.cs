/*
 * Runs code that opens modal WinForms dialogs and answers each dialog from a test. drive polls
 * with timers that tick inside the dialogs' own message loops, hands each newly shown modal form
 * to the next step, and collects failures to rethrow once the code returns. get, click and message
 * reach into forms by field name through reflection, and console captures what an action writes to
 * Console.Out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoltaNia.Tests
{
    /// <summary>Drives the modal dialogs that a call opens: each step runs once on each dialog shown, in order.</summary>
    public static class Ui
    {
        /// <summary>
        /// Steps receive dialogs in the order the dialogs appear. An unexpected dialog, a step that
        /// throws, or a dialog still open after 60 seconds is cancelled and reported, and after the
        /// action returns every step must have run.
        /// </summary>
        public static void drive(Action action, params Action<Form>[] steps)
        {
            // Forms already given to a step. A form leaves the set when it is hidden, so a form
            // shown again gets the next step.
            HashSet<Form> handled = new HashSet<Form>();
            List<Exception> errors = new List<Exception>();
            int next = 0;
            Stopwatch clock = Stopwatch.StartNew();
            List<Timer> timers = new List<Timer>();
            Action poll = null;
            // a new timer for each step: a timer does not tick again while its own step runs a nested dialog
            poll = () =>
            {
                Timer timer = new Timer { Interval = 50 };
                timers.Add(timer);
                timer.Tick += (s, e) =>
                {
                    // The last visible modal form in the list is taken as the one on top.
                    List<Form> shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList();
                    // The 60 seconds count from the start of drive, not from when this dialog
                    // opened. Cancelling lets ShowDialog return so the action can finish.
                    if (clock.Elapsed.TotalSeconds > 60 && shown.Count > 0)
                    {
                        errors.Add(new TimeoutException("Диалог не закрыт: " + shown.Last().Text));
                        shown.Last().DialogResult = DialogResult.Cancel;
                        return;
                    }
                    Form top = shown.LastOrDefault();
                    if (top == null || handled.Contains(top))
                        return;
                    handled.Add(top);
                    top.VisibleChanged += (s2, e2) => { if (!top.Visible) handled.Remove(top); };
                    // Polling moves to a fresh timer before the step runs, so a dialog the step
                    // opens is still found.
                    timer.Stop();
                    poll();
                    try
                    {
                        if (next >= steps.Length)
                            throw new Exception("Непредусмотренный диалог: " + message(top));
                        steps[next++](top);
                    }
                    catch (Exception ex)
                    {
                        // Cancelling the dialog lets the action go on, and the error is thrown
                        // only after the action returns.
                        errors.Add(ex);
                        top.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
            };
            poll();
            try
            {
                action();
            }
            finally
            {
                foreach (Timer timer in timers)
                    timer.Dispose();
            }
            // Errors are reported first, then the check that no step was left unused.
            if (errors.Count > 0)
                throw new AggregateException(errors);
            Assert.Equal(steps.Length, next);
        }

        public static T get<T>(object owner, string name)
        {
            // Reads an instance field, public or private, by its exact name. A missing name makes
            // GetField return null, and the call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void click(object owner, string button)
        {
            get<Button>(owner, button).PerformClick();
        }

        /// <summary>What the action prints: the Revit stand-in's TaskDialog prints there.</summary>
        public static string console(Action action)
        {
            System.IO.StringWriter output = new System.IO.StringWriter();
            System.IO.TextWriter stdout = Console.Out;
            // Console.Out is restored in the finally block even if the action throws.
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        /// <summary>The text of a message box, which the step then closes.</summary>
        public static string message(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // Without a msgbox_text field, the text is just the caption after a leading space.
            string text = (field == null ? "" : (string)field.GetValue(box)) + " " + box.Text;
            box.Close();
            return text;
        }
    }
}
