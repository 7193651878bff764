using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Odpovídá za uživatele na modální okna, která program otevře: každé nové okno dostane
    /// další odpověď v pořadí. Texty zobrazených oken (u hlášení a chybových oken jejich zprávu)
    /// zapisuje do Seen.
    /// Okna čekání se zavírají sama, nechávají se být.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Queue<Action<Form>> answers;
        private readonly List<Form> answered = new List<Form>();

        public readonly List<string> Seen = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            // Jako v programu: dokončení pracovního vlákna se vrací do vlákna oken.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += tick;
            timer.Start();
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;

        public static Action<Form> Click(string button)
        {
            return f => Find<Button>(f, button).PerformClick();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private void tick(object sender, EventArgs e)
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (form == null || answered.Contains(form) || form.GetType().Name == "WaitForm")
            {
                return;
            }
            answered.Add(form);
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Control[] message = form.Controls.Find("labMessage", false);
            Seen.Add(text != null ? (string)text.GetValue(form) : message.Length != 0 ? message[0].Text : form.Text);
            Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (f => f.DialogResult = DialogResult.Cancel);
            // Odpověď až po skončení obsluhy časovače: okno, které odpověď otevře, pak dostane
            // svou odpověď také. Výjimka obsluhy okna se zapíše a okno se zavře, aby test skončil
            // neúspěchem a nečekal na zavření.
            form.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    answer(form);
                }
                catch (Exception ex)
                {
                    Seen.Add(ex.Message);
                    form.Close();
                }
            }));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
