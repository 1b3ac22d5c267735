/*
 * Works the Browser's main form by reflection from the test thread, marshalling each step onto the
 * form's UI thread through BrowserForm.frmMain, so the program must be started first. Synchronous
 * steps go through Invoke and rethrow the Browser's exception wrapped. Steps that open modal
 * dialogs are posted with BeginInvoke instead, leaving the test thread free to find each new
 * dialog and answer it in turn. Tree nodes and tabs are located and then given synthetic
 * mouse-down events, passed straight to the handlers a real click would reach.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALRINO.Scheduler;
using Xunit;

namespace ALRINO.Scheduler.Tests
{
    // Drives the running Browser on its own thread: its fields and handlers, and the dialogs they open
    public static class Ui
    {
        /// <summary>
        /// Finds a member whatever its visibility and whether it is instance or static, so private
        /// controls and handlers can be reached.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static BrowserForm Form { get { return BrowserForm.frmMain; } }

        public static T Get<T>(string field)
        {
            // A wrong field name makes GetField return null, and the call fails with a
            // NullReferenceException.
            return Field<T>(Form, field);
        }

        public static T Field<T>(object o, string field)
        {
            // Looked up on the runtime type, so private fields declared only on a base class are
            // not found.
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static void Do(Action a)
        {
            // Caught inside the delegate and rethrown here with a prefix naming the Browser,
            // keeping the original as the inner exception.
            Exception err = null;
            Form.Invoke((MethodInvoker)delegate { try { a(); } catch (Exception e) { err = e; } });
            if (err != null)
                throw new Exception("in the Browser: " + err.Message, err);
        }

        private static object Invoke(string method, object[] args)
        {
            // Unwraps the reflection wrapper so callers see the handler's own exception; an
            // unknown method name gives a NullReferenceException.
            try { return typeof(BrowserForm).GetMethod(method, Any).Invoke(Form, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        // Runs a on the Browser's thread and answers the dialogs it opens, in order
        public static void Answering(Action a, params Action<Form>[] answers)
        {
            // BeginInvoke, not Invoke: a modal dialog opened by the action holds the UI thread
            // inside it, so a synchronous call would not return while that dialog waits for an
            // answer.
            Exception err = null;
            List<Form> open = new List<Form>();
            // Forms already open are excluded so WaitForm returns only new ones; each answered
            // dialog joins the list, so the next wait finds the following dialog.
            open.AddRange(TestInstall.OpenForms());
            IAsyncResult ar = Form.BeginInvoke((MethodInvoker)delegate { try { a(); } catch (Exception e) { err = e; } });
            foreach (Action<Form> answer in answers)
            {
                Form d = Install.WaitForm(open.ToArray());
                // If the action has already failed, its error goes into the message.
                Assert.True(d != null, "no dialog opened" + (err == null ? "" : ": " + err));
                open.Add(d);
                Exception wrong = null;
                // An answer that throws closes its dialog, so the modal call can end and EndInvoke
                // can return before the error is rethrown.
                d.Invoke((MethodInvoker)delegate
                {
                    try { answer(d); }
                    catch (Exception e) { wrong = e; d.Close(); }
                });
                if (wrong != null)
                {
                    // Waits for the action to finish before rethrowing, so the next step does not
                    // meet a Browser still inside it.
                    Form.EndInvoke(ar);
                    throw wrong;
                }
            }
            // Blocks until the action returns, which with modal dialogs is after the last answer
            // has closed them.
            Form.EndInvoke(ar);
            if (err != null)
                throw new Exception("in the Browser: " + err.Message, err);
        }

        public static void Menu(MenuItem item, params Action<Form>[] answers)
        {
            // PerformClick raises the item's Click handler, run on the Browser's thread through
            // Answering.
            Answering(item.PerformClick, answers);
        }

        public static void Menu(string item, params Action<Form>[] answers)
        {
            Menu(Get<MenuItem>(item), answers);
        }

        /// <summary>
        /// Depth-first: each child is tested before its own descendants, and the first match in
        /// that order wins; null when nothing matches.
        /// </summary>
        public static C Find<C>(Control parent, Func<C, bool> match) where C : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is C && match((C)c))
                    return (C)c;
                C k = Find(c, match);
                if (k != null)
                    return k;
            }
            return null;
        }

        // Answers: a button by its text; a file dialog's file name then its accept button
        public static Action<Form> Click(string text)
        {
            // Takes the first button with exactly this text anywhere in the form; if none is
            // found, the click fails with a NullReferenceException.
            return f => Find<Button>(f, b => b.Text == text).PerformClick();
        }

        // A message box's caption and text (Mono's draws its text itself)
        public static string Text(Form f)
        {
            // When the field is absent, only the caption and ": " are returned; e.g. caption
            // "Error" and text "x" give "Error: x".
            FieldInfo t = f.GetType().GetField("msgbox_text", Any);
            return f.Text + ": " + (t == null ? "" : t.GetValue(f));
        }

        // A message box that says this, closed with its button
        public static Action<Form> Message(string says, string button = "OK")
        {
            return f =>
            {
                // A substring match on caption plus text, so the expected words may come from
                // either.
                Assert.Contains(says, Text(f));
                Click(button)(f);
            };
        }

        public static Action<Form> File(string path)
        {
            return f =>
            {
                // The editable name box is told apart from the dialog's other combo boxes by its
                // DropDown style and by being exactly ComboBox, not a subclass.
                Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                // Save or Open, whichever the dialog shows, accepts the typed name.
                Find<Button>(f, b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        // The tree's node at this path of labels (expanding its parents), and a mouse press on it
        public static TreeNode Node(params string[] path)
        {
            // Assigned inside the delegate and read after Do returns, which works because Do is
            // synchronous.
            TreeNode n = null;
            Do(() =>
            {
                TreeNodeCollection nodes = Get<TreeView>("tvDB").Nodes;
                foreach (string label in path)
                {
                    // Among siblings with the same label the last one wins; a missing label leaves
                    // n null and returns at once, so the result is null.
                    n = null;
                    foreach (TreeNode k in nodes)
                        if (k.Text == label)
                            n = k;
                    if (n == null)
                        return;
                    // Every node before the leaf is expanded, so its children are shown and get
                    // bounds for Press.
                    if (label != path[path.Length - 1])
                        n.Expand();
                    nodes = n.Nodes;
                }
            });
            return n;
        }

        public static void Press(TreeNode n, MouseButtons b = MouseButtons.Left)
        {
            Do(() =>
            {
                // One pixel inside the node's top-left corner, so a hit test at that point lands
                // on this node.
                Rectangle r = n.Bounds;
                // Calls the form's handler directly, with the tree as sender, rather than sending
                // a window message.
                Invoke("tvDB_MouseDown", new object[] { Get<TreeView>("tvDB"), new MouseEventArgs(b, 1, r.Left + 1, r.Top + 1, 0) });
            });
        }

        // A mouse press on an Observer's tab (the panel selects it on a left press)
        public static void Tab(int index, MouseButtons b = MouseButtons.Left)
        {
            Do(() =>
            {
                GroupPanel gp = Get<GroupPanel>("gpUserPanel");
                // Presses at the tab's centre; OnMouseDown is fetched from Control but dispatched
                // virtually, so the panel's own override runs.
                Point p = gp.TabPages[index].CenterPoint;
                typeof(Control).GetMethod("OnMouseDown", Any).Invoke(gp, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) });
            });
        }

        public static TreeNode Select(params string[] path)
        {
            TreeNode n = Node(path);
            // The failure names the path joined by slashes, e.g. Stars/Leo.
            Assert.True(n != null, "no node " + string.Join("/", path));
            Press(n);
            return n;
        }
    }
}
