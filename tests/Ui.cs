using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the tests' window code on one STA thread, and drives dialogs that open modally.
/// </summary>
internal static class Ui
{
    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    /// <summary>
    /// Mono posts every await continuation of window code to the first thread that made a window,
    /// so all window code runs on that one thread; create forms inside Run.
    /// </summary>
    static Ui()
    {
        Thread thread = new Thread(() =>
        {
            foreach (Action next in work.GetConsumingEnumerable())
            {
                next();
            }
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void Run(Action action)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            work.Add(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done.Set();
            });
            done.Wait();
        }
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    /// <summary>
    /// Calls handle with the first open form of type T once it shows, from the message loop.
    /// </summary>
    public static void WhenOpen<T>(Action<T> handle) where T : Form
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible);
            if (form != null)
            {
                timer.Dispose();
                handle(form);
            }
        };
        timer.Start();
    }

    /// <summary>
    /// As WhenOpen, for a form whose type is not public: "MessageBoxForm" for a MessageBox and
    /// "DialogForm" for a file dialog under Mono.
    /// </summary>
    public static void WhenOpen(string typeName, Action<Form> handle)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && open.GetType().Name == typeName);
            if (form != null)
            {
                timer.Dispose();
                handle(form);
            }
        };
        timer.Start();
    }

    public static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
    }
}
