using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace dPanel.Tests
{
    /// <summary>Drives forms from a test: private members, message pumping, and modal boxes.</summary>
    public static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string name)
        {
            var field = target.GetType().GetField(name, Any);
            if (field != null) return (T)field.GetValue(target);
            return (T)target.GetType().GetProperty(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Pumps messages until the condition holds; false when the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs the action while a timer answers every modal box that it opens with the given result
        /// (MessageBox, or one of the program's own dialogs), and returns "caption: text" of each box.
        /// A form of type leaveAlone (a progress dialog, which closes itself) is only shown to onDialog.
        /// </summary>
        public static List<string> AnswerBoxes(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null, Type leaveAlone = null)
        {
            return AnswerBoxes(action, box => answer, onDialog, leaveAlone);
        }

        /// <summary>As above, answering each box with what answerOf gives for its "caption: text".</summary>
        public static List<string> AnswerBoxes(Action action, Func<string, DialogResult> answerOf, Action<Form> onDialog = null, Type leaveAlone = null)
        {
            var seen = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !before.Contains(f)).ToList())
                {
                    if (form.GetType() == leaveAlone)
                    {
                        before.Add(form);
                        if (onDialog != null) onDialog(form);
                        continue;
                    }
                    var text = form.GetType().GetField("msgbox_text", Any);
                    seen.Add(form.Text + ": " + (text != null ? text.GetValue(form) : ""));
                    if (onDialog != null) onDialog(form);
                    form.DialogResult = answerOf(seen.Last());
                    form.Close();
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
            return seen;
        }

        /// <summary>
        /// Clicks the form's button, answering every box with answer; "caption: text" of each box. As a
        /// mouse click does, it first moves the focus to the button, which hands an edited value to its binding.
        /// </summary>
        public static List<string> Click(Form form, string button, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            var control = Get<Button>(form, button);
            form.ActiveControl = control;
            return AnswerBoxes(control.PerformClick, answer, onDialog);
        }

        /// <summary>Types the path into Mono's file dialog and clicks its Open or Save button; other boxes are left alone.</summary>
        public static Action<Form> ChooseFile(string path)
        {
            return dialog =>
            {
                var fileName = FileNameBox(dialog);
                var accept = AllControls(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
                if (fileName == null || accept == null) return;
                fileName.Text = path;
                accept.PerformClick();
            };
        }

        /// <summary>The file name box of Mono's file dialog; null for another form.</summary>
        public static ComboBox FileNameBox(Form dialog)
        {
            return AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (var child in AllControls(control))
                    yield return child;
            }
        }
    }
}
