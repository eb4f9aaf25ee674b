/*
 * These tests drive Form1 through its keyboard shortcuts and double-click handlers without real
 * input. They check what appears in the private text boxes T1 and T2 and in the window title. Box
 * reads those boxes by reflection, and Raise calls the protected event raisers on Control. Open
 * shows the form, dismisses its startup dialog and fills T1. Press raises KeyDown on the form and
 * returns T2's text. Show answers any dialog an action opens from a timer tick, because the action
 * blocks until that dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CEExtractor.Tests {
    public class Form1Tests {

        /// <summary>
        /// Between "Bob" and "Ann" sit two tags, &lt;/a&gt; and &lt;b/&gt;. So the expected outputs
        /// below hold two separators, and each title equals the result's length, e.g. "Bob  Ann"
        /// gives 8.
        /// </summary>
        const string X = "<p id=\"1\"><a>Bob</a><b/>Ann</p>";
        /// <summary>
        /// The save shortcuts are expected to write here, so the save tests read this path back.
        /// </summary>
        static readonly string E = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CE Extractor", "E.txt");

        // Runs act, which may open a modal form over f; a timer hands the first such form to
        // answer, which must close it. Returns that form's title.
        static string Show(Form f, Action act, Action<Form> answer) {
            string seen = null;
            // This is a WinForms timer, so it ticks on the UI thread only while a message loop
            // runs, such as the loop of the dialog that act opens.
            using (Timer t = new Timer { Interval = 100 }) {
                t.Tick += (s, e) => {
                    foreach (Form o in Application.OpenForms) {
                        // The timer stops before answer runs, so a later tick cannot answer the
                        // same dialog twice. If no other form ever opens, seen stays null.
                        if (o != f) { t.Stop(); seen = o.Text; answer(o); return; }
                    }
                };
                t.Start();
                act();
            }
            return seen;
        }

        static Form1 Open(string xml) {
            Form1 f = new Form1();
            // The first Show makes the startup dialog appear, and it must be closed before T1 can
            // be filled. Callers own the returned form and dispose it.
            Show(f, f.Show, o => o.Close());
            Box(f, "T1").Text = xml;
            return f;
        }

        static TextBox Box(Form1 f, string name) {
            // GetField returns null for an unknown name, so a misspelled field fails here with a
            // NullReferenceException.
            return (TextBox)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void Raise(Control c, string name, EventArgs e) {
            // Calling OnKeyDown or OnDoubleClick runs the control's handlers for that event as if
            // the user had acted.
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        // Presses k and returns T2's text.
        static string Press(Form1 f, Keys k) {
            Raise(f, "OnKeyDown", new KeyEventArgs(k));
            return Box(f, "T2").Text;
        }

        static string Times(string s, int n) {
            // Repeating n times with n = 0 yields "".
            return string.Concat(Enumerable.Repeat(s, n));
        }

        [Fact]
        public void StartShowsTheTrialNotice() {
            using (Form1 f = new Form1()) {
                Assert.Equal("Trial Edition", Show(f, f.Show, o => o.Close()));
            }
        }

        [Fact]
        public void CtrlOLoadsTheChosenFile() {
            string p = Path.GetTempFileName();
            File.WriteAllText(p, "<a>é</a>", Encoding.Unicode);
            using (Form1 f = Open("")) {
                // Ctrl+O opens a file dialog. The answer finds its editable combo box, types the
                // path and clicks Open.
                Show(f, () => Press(f, Keys.Control | Keys.O), o => {
                    Control[] cs = o.Controls.Cast<Control>().ToArray();
                    cs.OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = p;
                    cs.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                });
                // The file was written as UTF-16 with a byte order mark, so this passing shows the
                // load read that encoding back unchanged.
                Assert.Equal("<a>é</a>", Box(f, "T1").Text);
                Assert.Equal(p, f.Text);
            }
            File.Delete(p);
        }

        [Fact]
        public void CtrlDStripsTagsUnlessT1IsEmpty() {
            using (Form1 f = Open(" " + X + " ")) {
                // The spaces padding X are dropped: "BobAnn" has length 6.
                Assert.Equal("BobAnn", Press(f, Keys.Control | Keys.D));
                Assert.Equal("6", f.Text);
                Box(f, "T1").Text = "";
                // With T1 empty, Ctrl+D leaves both T2 and the title as they were. Double-clicking
                // T1 behaves differently.
                Assert.Equal("BobAnn", Press(f, Keys.Control | Keys.D));
                Assert.Equal("6", f.Text);
            }
        }

        [Fact]
        public void CtrlDigitPutsSpacesForTags() {
            using (Form1 f = Open(X)) {
                Assert.Equal("Bob  Ann", Press(f, Keys.Control | Keys.D1));
                Assert.Equal("8", f.Text);
                // Digit 0 stands for ten per tag: two tags give 20 spaces, and 3 + 20 + 3 = 26.
                Assert.Equal("Bob" + Times(" ", 20) + "Ann", Press(f, Keys.Control | Keys.D0));
                Assert.Equal("26", f.Text);
            }
        }

        [Fact]
        public void AltDigitPutsLineBreaksForTags() {
            using (Form1 f = Open(X)) {
                Assert.Equal("Bob\r\n\r\nAnn", Press(f, Keys.Alt | Keys.D1));
                Assert.Equal("10", f.Text);
                Assert.Equal("Bob" + Times("\r\n", 20) + "Ann", Press(f, Keys.Alt | Keys.D0));
            }
        }

        [Fact]
        public void EscListsNamesAndValues() {
            using (Form1 f = Open(X)) {
                // Each tag is listed as its inner text plus ": ", followed by the text after it
                // and a space. "p id=\"1\": a: Bob b/: Ann" is 24 characters.
                Assert.Equal("p id=\"1\": a: Bob b/: Ann", Press(f, Keys.Escape));
                Assert.Equal("24", f.Text);
            }
        }

        [Fact]
        public void FKeyListsWithLineBreaks() {
            using (Form1 f = Open(X)) {
                Assert.Equal("p id=\"1\": \r\na: Bob \r\nb/: Ann", Press(f, Keys.F1));
                // F10 puts ten line breaks where F1 puts one.
                Assert.Equal("p id=\"1\": " + Times("\r\n", 10) + "a: Bob " + Times("\r\n", 10) + "b/: Ann", Press(f, Keys.F10));
            }
        }

        [Fact]
        public void CtrlFKeyListsWithSpaces() {
            using (Form1 f = Open(X)) {
                Assert.Equal("p id=\"1\":  a: Bob  b/: Ann", Press(f, Keys.Control | Keys.F1));
                Assert.Equal("26", f.Text);
                Assert.Equal("p id=\"1\": " + Times(" ", 10) + "a: Bob " + Times(" ", 10) + "b/: Ann", Press(f, Keys.Control | Keys.F10));
            }
        }

        [Fact]
        public void AltWTogglesWordWrap() {
            using (Form1 f = Open(X)) {
                TextBox t1 = Box(f, "T1"), t2 = Box(f, "T2");
                Press(f, Keys.Alt | Keys.W);
                // Turning wrap on leaves only the vertical scroll bar, and turning it off restores
                // both.
                Assert.True(t1.WordWrap && t2.WordWrap);
                Assert.Equal(ScrollBars.Vertical, t1.ScrollBars);
                Assert.Equal(ScrollBars.Vertical, t2.ScrollBars);
                Press(f, Keys.Alt | Keys.W);
                Assert.False(t1.WordWrap || t2.WordWrap);
                Assert.Equal(ScrollBars.Both, t1.ScrollBars);
                Assert.Equal(ScrollBars.Both, t2.ScrollBars);
            }
        }

        [Fact]
        public void AltLTogglesT2ReadOnly() {
            using (Form1 f = Open(X)) {
                // The first press makes T2 writable, so T2 starts read-only.
                Press(f, Keys.Alt | Keys.L);
                Assert.False(Box(f, "T2").ReadOnly);
                Assert.Equal("Writable", f.Text);
                Press(f, Keys.Alt | Keys.L);
                Assert.True(Box(f, "T2").ReadOnly);
                Assert.Equal("Read-Only", f.Text);
            }
        }

        [Fact]
        public void CtrlSSavesT2AsUtf8UnlessEmpty() {
            // Removing the folder first makes the File.Exists check below meaningful.
            if (Directory.Exists(Path.GetDirectoryName(E))) Directory.Delete(Path.GetDirectoryName(E), true);
            using (Form1 f = Open("<a>é</a>")) {
                Press(f, Keys.Control | Keys.S);
                // T2 is still empty after Open, so this save writes no file.
                Assert.False(File.Exists(E));
                Press(f, Keys.Control | Keys.D);
                Press(f, Keys.Control | Keys.S);
                // The file's exact bytes are compared, so any encoding preamble the save adds is
                // part of the expectation.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, 0xC3, 0xA9 }, File.ReadAllBytes(E));
                Assert.Equal("Saved.", f.Text);
            }
        }

        [Fact]
        public void CtrlASelectsTheFocusedBox() {
            using (Form1 f = Open(X)) {
                TextBox t1 = Box(f, "T1"), t2 = Box(f, "T2");
                // Escape fills T2 so that its selection length can differ from zero.
                Press(f, Keys.Escape);
                t1.Focus();
                Press(f, Keys.Control | Keys.A);
                Assert.Equal(X.Length, t1.SelectionLength);
                // A zero here shows only the focused box was selected.
                Assert.Equal(0, t2.SelectionLength);
                t2.Focus();
                Press(f, Keys.Control | Keys.A);
                Assert.Equal(t2.Text.Length, t2.SelectionLength);
            }
        }

        [Fact]
        public void CtrlMMinimizes() {
            using (Form1 f = Open(X)) {
                Press(f, Keys.Control | Keys.M);
                // The window manager answers the request asynchronously.
                for (int i = 0; i < 50 && f.WindowState != FormWindowState.Minimized; i++) {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
            }
        }

        [Fact]
        public void DoubleClickT1StripsTagsEvenWhenEmpty() {
            using (Form1 f = Open(X)) {
                Raise(Box(f, "T1"), "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("BobAnn", Box(f, "T2").Text);
                Assert.Equal("6", f.Text);
                Box(f, "T1").Text = "";
                Raise(Box(f, "T1"), "OnDoubleClick", EventArgs.Empty);
                // Unlike Ctrl+D, a double-click with T1 empty clears T2 and sets the title to "0".
                Assert.Equal("", Box(f, "T2").Text);
                Assert.Equal("0", f.Text);
            }
        }

        [Fact]
        public void DoubleClickT2SavesEvenWhenEmpty() {
            using (Form1 f = Open("")) {
                Raise(Box(f, "T2"), "OnDoubleClick", EventArgs.Empty);
                // An empty T2 still produces a file, with empty text.
                Assert.Equal("", File.ReadAllText(E));
                Assert.Equal("Saved.", f.Text);
            }
        }
    }
}
