using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share FormMain's statics, the serial ports and one UI thread, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPS_NoneDisplay.Tests
{
    /// <summary>
    /// Drives FormMain as the program runs it: a shown window whose private members the tests
    /// reach by name, and whose message boxes are answered by the tests.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Opens the main window and waits until its own port search has run.
        /// </summary>
        public static FormMain NewForm()
        {
            FormMain form = new FormMain();
            form.Show();
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((bool)Get(form, "IsSearchPort") && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
            return form;
        }

        public static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            FieldInfo field = type.GetField(name, Any);
            return field != null ? field.GetValue(target is Type ? null : target) : type.GetProperty(name, Any).GetValue(target is Type ? null : target);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        /// <summary>
        /// Types text into a grid cell the way a user does, which raises the grid's CellEndEdit.
        /// </summary>
        public static void Type(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        /// <summary>
        /// Runs the action, answers each message box it shows, and returns their texts. A dialog
        /// that is not a message box gets the answer given, if any.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", Any);
                    if (text == null && answer != null)
                    {
                        answer(box);
                        continue;
                    }
                    texts.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.Close();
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
            return texts;
        }
    }
}
