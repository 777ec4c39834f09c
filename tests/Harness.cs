/*
 * Harness that runs the real program and watches what it does. Run queues a start of the program's
 * entry point on one long-lived STA thread and finds its visible form; the test then reads, types
 * and clicks through Invoke. Folders makes temporary folders under the home folder and points the
 * shared settings at them, so it must be built before Run for the form to start with those paths.
 * Server is a loopback HttpListener that records each post, Wait polls a condition until it holds,
 * and Log reads the program's log file from a byte offset.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace imageUploader.Tests
{
    // The program as its Main starts it; the test acts on the form through Invoke. Every start runs on one thread,
    // since Mono posts the form's await continuations to the first thread that ran a form.
    internal sealed class Run : IDisposable
    {
        /// <summary>
        /// Runs are taken from this queue one at a time, so a new Run's program starts only after
        /// the previous one's Main has returned.
        /// </summary>
        private static readonly BlockingCollection<Run> starts = new BlockingCollection<Run>();
        /// <summary>
        /// Set once the entry point returns, whether it ended normally or threw.
        /// </summary>
        public readonly ManualResetEvent Ended = new ManualResetEvent(false);
        /// <summary>
        /// The first visible imageUploader form found after this run was queued.
        /// </summary>
        public readonly imageUploader Form;

        /// <summary>
        /// Runs once, before the first Run; the thread then lives for the whole test process.
        /// </summary>
        static Run()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Run run in starts.GetConsumingEnumerable())
                {
                    try
                    {
                        // Main takes no parameters, so it is invoked with null arguments; the call
                        // blocks until Application.Run returns.
                        typeof(imageUploader).Assembly.EntryPoint.Invoke(null, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        // The wrapped exception from Main is printed and the loop goes on, so
                        // later queued runs still start and Ended below is still set.
                        Console.Error.WriteLine(e.InnerException);
                    }
                    run.Ended.Set();
                }
            });
            // Background, so the test process can exit while this thread blocks on the empty
            // queue.
            thread.IsBackground = true;
            // Calling Main by reflection does not apply its STAThread attribute, so the thread
            // sets the apartment itself, as Windows Forms needs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public Run()
        {
            starts.Add(this);
            // Polls until the form is shown; a closed form from an earlier run is no longer in
            // OpenForms.
            Form = Wait.For(() => Application.OpenForms.OfType<imageUploader>().FirstOrDefault(f => f.Visible));
        }

        public string Text(string control)
        {
            // Controls[name] searches only the form's direct children, so the control must sit on
            // the form itself.
            return (string)Form.Invoke(new Func<string>(() => Form.Controls[control].Text));
        }

        public void Type(string textBox, string text)
        {
            // Focus moves into the box and then onto btnGuardar, so the form sees the box being
            // left; composing the upload address depends on that.
            Form.Invoke(new MethodInvoker(() =>
            {
                Form.ActiveControl = Form.Controls[textBox];
                Form.Controls[textBox].Text = text;
                Form.ActiveControl = Form.Controls["btnGuardar"];
            }));
        }

        public void Click(string button)
        {
            // Invoke blocks until the click handler returns or reaches its first await.
            Form.Invoke(new MethodInvoker(((Button)Form.Controls[button]).PerformClick));
        }

        // Clicks a button that opens a folder dialog and answers it as a user would: from the home folder down to the folder.
        public void Choose(string button, string folder)
        {
            // BeginInvoke rather than Invoke, because the click shows a modal dialog and would not
            // return until it is answered.
            Form.BeginInvoke(new MethodInvoker(((Button)Form.Controls[button]).PerformClick));
            // The dialog is any other visible open form.
            Form dialog = Wait.For(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible));
            dialog.Invoke(new MethodInvoker(() =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().First();
                // The home folder is the node named Personal among the children of the tree's
                // first root node.
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                // The folder must lie under Home, which Folders ensures; the rest of its path is
                // walked one name at a time, e.g. Home/imageUploader-1f2e/otro gives
                // imageUploader-1f2e, then otro.
                foreach (string name in folder.Substring(Folders.Home.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each node is expanded before its children are searched.
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().First(n => n.Text == name);
                }
                tree.SelectedNode = node;
                // The accept button answers the dialog with the selected folder.
                dialog.AcceptButton.PerformClick();
            }));
            // Returns once the dialog is hidden.
            Wait.For(() => !dialog.Visible);
        }

        public void Dispose()
        {
            // WaitOne(0) only checks, so a program that already ended, as after Salir, is not
            // closed again.
            if (!Ended.WaitOne(0))
            {
                // Closing the main form ends Application.Run, which lets the run thread set Ended;
                // at most 10 seconds are waited for that.
                Form.Invoke(new MethodInvoker(Form.Close));
                Ended.WaitOne(10000);
            }
        }
    }

    internal static class Wait
    {
        /// <summary>
        /// Polls every 50 ms until the value differs from its default, so true for bool and
        /// non-null for references, and returns it; e.g. a bool condition returns true. After more
        /// than 20 seconds it throws TimeoutException, and an exception from what stops the wait at
        /// once.
        /// </summary>
        public static T For<T>(Func<T> what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                T value = what();
                if (!EqualityComparer<T>.Default.Equals(value, default(T)))
                {
                    return value;
                }
                if (watch.Elapsed.TotalSeconds > 20)
                {
                    throw new TimeoutException();
                }
                Thread.Sleep(50);
            }
        }
    }

    // Temporary origin, destination and failed folders, and the settings that point at them.
    internal sealed class Folders : IDisposable
    {
        /// <summary>
        /// The home folder, which is also where Choose starts its walk.
        /// </summary>
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        /// <summary>
        /// A new GUID in N format gives each instance its own root, so Dispose deletes only this
        /// test's tree.
        /// </summary>
        public readonly string Root = Path.Combine(Home, "imageUploader-" + Guid.NewGuid().ToString("N"));
        public string Origin { get { return Path.Combine(Root, "origen"); } }
        public string Destination { get { return Path.Combine(Root, "destino"); } }
        public string Failed { get { return Path.Combine(Root, "fallidas"); } }

        /// <summary>
        /// Only the origin folder is created; the destination and failed folders are left for the
        /// program to make.
        /// </summary>
        public Folders(string server, params string[] files)
        {
            Directory.CreateDirectory(Origin);
            foreach (string file in files)
            {
                // Each file holds four bytes ending in its name length, so files with names of
                // different lengths differ; the content is not a real image.
                File.WriteAllBytes(Path.Combine(Origin, file), new byte[] { 1, 2, 3, (byte)file.Length });
            }
            // The settings are set in memory only and the form reads them when it starts;
            // pathServer and paramServer are cleared so values from an earlier test don't carry
            // over.
            Properties.Settings.Default.rutaServer = server;
            Properties.Settings.Default.pathOriginal = Origin;
            Properties.Settings.Default.pathMover = Destination;
            Properties.Settings.Default.pathFallidas = Failed;
            Properties.Settings.Default.pathServer = "";
            Properties.Settings.Default.paramServer = "";
        }

        public string[] In(string folder)
        {
            // Names are sorted so comparisons do not depend on the order the directory lists them
            // in.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        public void Dispose()
        {
            // Recursive, so it also removes files the program moved or created under Root.
            Directory.Delete(Root, true);
        }
    }

    // A local upload server: records each post and answers it with Reply after Delay.
    internal sealed class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Each entry pairs the request's path and query with its form-encoded body fields; entries
        /// are added under a lock on the list.
        /// </summary>
        public readonly List<KeyValuePair<string, NameValueCollection>> Posts = new List<KeyValuePair<string, NameValueCollection>>();
        public readonly string Address;
        /// <summary>
        /// A JSON body sent as the answer to every post.
        /// </summary>
        public string Reply = "{\"estado\":1}";
        /// <summary>
        /// Milliseconds each post is held before it is answered.
        /// </summary>
        public int Delay;

        public Server()
        {
            // Port 0 lets the system pick a free loopback port, which the listener then takes.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // An HttpListener prefix must end with a slash.
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// One thread serves the posts one after another, so a Delay also holds back the uploader's
        /// next post.
        /// </summary>
        private void Serve()
        {
            while (listener.IsListening)
            {
                // Ends with the listener, also when it is closed in the middle of a post.
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    // The body is read whole and parsed as URL-encoded form data, e.g.
                    // path=fotos&photoBase64=AQID gives path as fotos.
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    lock (Posts)
                    {
                        Posts.Add(new KeyValuePair<string, NameValueCollection>(context.Request.Url.PathAndQuery, HttpUtility.ParseQueryString(body)));
                    }
                    // Runs after the post is recorded, so a test can see it before the uploader
                    // has its answer.
                    Thread.Sleep(Delay);
                    byte[] reply = System.Text.Encoding.UTF8.GetBytes(Reply);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        public void Dispose()
        {
            // Closing the listener makes GetContext throw, which ends Serve.
            listener.Close();
        }
    }

    internal static class Log
    {
        /// <summary>
        /// The program's log file, expected next to the test binaries.
        /// </summary>
        private static readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imageUploader.log");

        public static long Mark()
        {
            // The current length is used as a byte offset; a missing file gives 0.
            return File.Exists(path) ? new FileInfo(path).Length : 0;
        }

        public static string Since(long mark)
        {
            // FileShare.ReadWrite allows opening the file while the program's logger still holds
            // it open for writing; a missing file throws here.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Only what was written after the mark is read; e.g. a mark of 1200 on a 1500-byte
                // file returns the last 300 bytes.
                stream.Seek(mark, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }
    }
}
