using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelraNix.Tests
{
    /// <summary>
    /// Builds the real main window and reaches its members by name, as the program joins them.
    /// Message boxes that a job shows are answered by a timer with the answer the test chose.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly Timer answerer = new Timer { Interval = 50 };

        static Window()
        {
            // Mono ends the program on an exception in the message loop that nobody handles.
            Application.ThreadException += (sender, e) => Console.WriteLine(e.Exception);
            // The exporters open their output with xdg-open at the end: no viewer is started here.
            Environment.SetEnvironmentVariable("BROWSER", "true");
        }

        public MainWindow Form { get; } = new MainWindow();

        public DialogResult Answer { get; set; } = DialogResult.OK;

        public int BoxesAnswered { get; private set; }

        public Window()
        {
            this.answerer.Tick += (sender, e) => this.AnswerOpenBox();
            this.answerer.Start();
        }

        public T Get<T>(string name)
        {
            MemberInfo member = typeof(MainWindow).GetMember(name, All).First();
            object value = member is FieldInfo field ? field.GetValue(this.Form) : ((PropertyInfo)member).GetValue(this.Form);
            return (T)value;
        }

        public void Set(string name, object value)
        {
            MemberInfo member = typeof(MainWindow).GetMember(name, All).First();
            if (member is FieldInfo field)
            {
                field.SetValue(this.Form, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(this.Form, value);
            }
        }

        /// <summary>Shows the window, chooses the type and loads the stores below folder into the tree, as the folder dialog's handler does.</summary>
        public void Load(int type, string folder)
        {
            this.Form.Show();
            this.Get<ComboBox>("comboBoxSelFile").SelectedIndex = type;
            this.Set("strSourceDirectory", folder);
            this.Get<TextBox>("textBoxSourceDir").Text = folder;
            this.Call("FillTree");
        }

        /// <summary>Presses Process at the tree (step 3): the ticked folders become the run's sources.</summary>
        public void Process()
        {
            this.Set("wizardStep", 3);
            this.Call("buttonConvert_Click", this.Form, EventArgs.Empty);
        }

        public object Call(string name, params object[] args)
        {
            MethodInfo method = typeof(MainWindow).GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(this.Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private void AnswerOpenBox()
        {
            // A box a worker shows is answered on that worker's thread.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Tag != this).ToList())
            {
                this.BoxesAnswered++;
                box.Tag = this;
                Button button = box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == this.Answer.ToString());
                box.BeginInvoke(new MethodInvoker(button.PerformClick));
            }
        }

        public void Dispose()
        {
            // Load opens a menu; a menu left open after its window is gone fails to paint later.
            foreach (ToolStripItem item in this.Get<ToolStrip>("toolStripFileMenus").Items)
            {
                (item as ToolStripDropDownItem)?.HideDropDown();
            }
            Application.DoEvents();
            this.answerer.Dispose();
            this.Form.Dispose();
        }
    }
}
