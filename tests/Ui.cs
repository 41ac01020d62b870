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
        public static void drive(Action action, params Action<Form>[] steps)
        {
            HashSet<Form> handled = new HashSet<Form>();
            List<Exception> errors = new List<Exception>();
            int next = 0;
            Stopwatch clock = Stopwatch.StartNew();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null || handled.Contains(top))
                    return;
                handled.Add(top);
                top.VisibleChanged += (s2, e2) => { if (!top.Visible) handled.Remove(top); };
                try
                {
                    if (next >= steps.Length || clock.Elapsed.TotalSeconds > 60)
                        throw new Exception("Непредусмотренный диалог: " + top.Text + " " + string.Join(" ", top.Controls.Cast<Control>().Select(c => c.Text)));
                    steps[next++](top);
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                    top.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (errors.Count > 0)
                throw new AggregateException(errors);
            Assert.Equal(steps.Length, next);
        }

        public static T get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void click(object owner, string button)
        {
            get<Button>(owner, button).PerformClick();
        }

        /// <summary>The text of a message box, which the step then closes.</summary>
        public static string message(Form box)
        {
            string text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + " " + box.Text;
            box.Close();
            return text;
        }
    }
}
