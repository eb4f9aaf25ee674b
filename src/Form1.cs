/*
 * Loads a markup file into the upper text box, strips or rewrites its tags with regular
 * expressions, and shows the result in the lower box. Everything is driven from one key handler on
 * the form. Because the designer sets KeyPreview, the form sees keys even while a text box has
 * focus. Each transform reads T1, writes T2 and puts the length of T2 in the title bar. T2 can be
 * saved to a fixed file under the user's documents folder. Program.Main starts the form.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace CEExtractor {
    public partial class Form1 : Form {

        /// <summary>
        /// Open-dialog filter with a single entry labelled XML that accepts all of the listed
        /// extensions.
        /// </summary>
        private String fx = "XML|*.xml;*.xsd;*.xsl;*.xslt;*.xsx;*.csproj;*.csproj.user;*.manifest;*.rexs;*.settings";
        /// <summary>
        /// Matches one tag as a whole, from '&lt;' to the next '&gt;' with no other angle bracket
        /// between. So "&lt;p class=\"a\"&gt;", "&lt;/p&gt;" and "&lt;br/&gt;" each match once,
        /// while a stray "&lt;" in "a &lt; b &lt;c&gt;" is skipped and only "&lt;c&gt;" matches.
        /// </summary>
        private String x1 = "\\<[^<>]*\\>";
        /// <summary>
        /// Matches only closing tags, those starting with "&lt;/"; opening and self-closing tags
        /// are left for the plain Replace calls below.
        /// </summary>
        private String x2 = "</[^>]*>";
        /// <summary>
        /// Empty replacement, so a tag matched with it is deleted outright.
        /// </summary>
        private String c = "";
        private String sa = "Saved.";
        /// <summary>
        /// Once closing tags are gone, each remaining "&lt;" is replaced and each "&gt;" becomes ":
        /// ". So "&lt;name attr=\"1\"&gt;" turns into "name attr=\"1\": ".
        /// </summary>
        private String a1 = "<";
        private String a2 = ">";
        private String a3 = ": ";
        private String l1 = "Read-Only";
        private String l2 = "Writable";
        private String mt = "Trial Edition";
        private String mk = "You can buy the formal edition, if you are satisfied with this software.";
        /// <summary>
        /// Folder that must exist before p1 can be written; both save paths create it first.
        /// </summary>
        private String p0 = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CE Extractor\\";
        private String p1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CE Extractor\\E.txt";
        /// <summary>
        /// c1 to c9 hold that many spaces and c0 holds ten, matching digit keys 1 to 9 and 0.
        /// </summary>
        private String c1 = " ";
        private String c2 = "  ";
        private String c3 = "   ";
        private String c4 = "    ";
        private String c5 = "     ";
        private String c6 = "      ";
        private String c7 = "       ";
        private String c8 = "        ";
        private String c9 = "         ";
        private String c0 = "          ";
        /// <summary>
        /// s1 to s9 hold that many CRLF pairs and s0 holds ten, used by the Alt+digit and F1 to F10
        /// transforms.
        /// </summary>
        private String s1 = "\r\n";
        private String s2 = "\r\n\r\n";
        private String s3 = "\r\n\r\n\r\n";
        private String s4 = "\r\n\r\n\r\n\r\n";
        private String s5 = "\r\n\r\n\r\n\r\n\r\n";
        private String s6 = "\r\n\r\n\r\n\r\n\r\n\r\n";
        private String s7 = "\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
        private String s8 = "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
        private String s9 = "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";
        private String s0 = "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n";

        public Form1() {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the trial notice as a desktop-only message box each time the form loads.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            MessageBox.Show(mk, mt, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// Every if below is tested on its own, with no else, so one key press can run several
        /// blocks and the last one wins. For example, Control+F1 also satisfies the plain F1 test,
        /// so the newline version is computed first and then overwritten by the space version.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e) {

            // Ctrl+O reads the whole chosen file as UTF-8 into T1 and shows its path as the title;
            // cancelling changes nothing.
            if (e.Control && e.KeyCode == Keys.O) {
                OpenFileDialog od = new OpenFileDialog();
                od.Filter = fx;
                if (od.ShowDialog() == DialogResult.OK) {
                    StreamReader s = new StreamReader(od.FileName, Encoding.UTF8);
                    T1.Text = s.ReadToEnd();
                    s.Close();
                    this.Text = od.FileName;
                }
            }

            // Ctrl+D deletes every tag with nothing in its place, and runs only when T1 has text.
            // For example, "<a>x</a><b>y</b>" becomes "xy" and the title shows 2.
            if (e.Control && e.KeyCode == Keys.D && !String.IsNullOrEmpty(T1.Text)) {
                T2.Text = Regex.Replace(T1.Text, x1, c).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // Ctrl+digit puts N spaces where each tag was, then trims. With Ctrl+2,
            // "<a>x</a><b>y</b>" gives "  x    y  ", which trims to "x    y" with length 6. Two
            // adjacent tags each add their own run.
            if (e.Control && e.KeyCode == Keys.D1) {
                T2.Text = Regex.Replace(T1.Text, x1, c1).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D2) {
                T2.Text = Regex.Replace(T1.Text, x1, c2).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D3) {
                T2.Text = Regex.Replace(T1.Text, x1, c3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D4) {
                T2.Text = Regex.Replace(T1.Text, x1, c4).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D5) {
                T2.Text = Regex.Replace(T1.Text, x1, c5).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D6) {
                T2.Text = Regex.Replace(T1.Text, x1, c6).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D7) {
                T2.Text = Regex.Replace(T1.Text, x1, c7).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D8) {
                T2.Text = Regex.Replace(T1.Text, x1, c8).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D9) {
                T2.Text = Regex.Replace(T1.Text, x1, c9).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.D0) {
                T2.Text = Regex.Replace(T1.Text, x1, c0).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // Alt+digit puts N line breaks where each tag was. With Alt+1, "<a>x</a><b>y</b>"
            // gives "\r\nx\r\n\r\ny\r\n", which trims to "x", a blank line, then "y".
            if (e.Alt && e.KeyCode == Keys.D1) {
                T2.Text = Regex.Replace(T1.Text, x1, s1).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D2) {
                T2.Text = Regex.Replace(T1.Text, x1, s2).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D3) {
                T2.Text = Regex.Replace(T1.Text, x1, s3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D4) {
                T2.Text = Regex.Replace(T1.Text, x1, s4).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D5) {
                T2.Text = Regex.Replace(T1.Text, x1, s5).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D6) {
                T2.Text = Regex.Replace(T1.Text, x1, s6).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D7) {
                T2.Text = Regex.Replace(T1.Text, x1, s7).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D8) {
                T2.Text = Regex.Replace(T1.Text, x1, s8).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D9) {
                T2.Text = Regex.Replace(T1.Text, x1, s9).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Alt && e.KeyCode == Keys.D0) {
                T2.Text = Regex.Replace(T1.Text, x1, s0).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // Escape turns closing tags into one space, drops "<" and turns ">" into ": ". For
            // example, "<a>x</a><b>y</b>" becomes "<a>x <b>y ", then "a: x b: y ". Any "<" or ">"
            // left in the text, such as in a declaration, is replaced too.
            if (e.KeyCode == Keys.Escape) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // F1 to F10 do the same as Escape but put 1 to 10 line breaks before each remaining
            // element name. Trim removes the breaks before the first one, so F1 on the example
            // gives "a: x \r\nb: y".
            if (e.KeyCode == Keys.F1) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s1).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F2) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s2).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F3) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s3).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F4) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s4).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F5) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s5).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F6) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s6).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F7) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s7).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F8) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s8).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F9) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s9).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.KeyCode == Keys.F10) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, s0).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // Ctrl+F1 to Ctrl+F10 put 1 to 10 spaces before each element name instead. The plain
            // F-key block has already run for the same press and is replaced here.
            if (e.Control && e.KeyCode == Keys.F1) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c1).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F2) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c2).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F3) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c3).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F4) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c4).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F5) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c5).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F6) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c6).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F7) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c7).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F8) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c8).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F9) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c9).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            if (e.Control && e.KeyCode == Keys.F10) {
                T2.Text = Regex.Replace(T1.Text, x2, c1).Replace(a1, c0).Replace(a2, a3).Trim();
                this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
            }

            // Alt+W toggles wrapping for both boxes together, judging the current state from T1
            // alone. Vertical-only scroll bars mean wrapping is on, because a wrapped box needs no
            // horizontal bar.
            if (e.Alt && e.KeyCode == Keys.W) {
                if (T1.ScrollBars == ScrollBars.Vertical) {
                    T2.WordWrap = T1.WordWrap = false;
                    T2.ScrollBars = T1.ScrollBars = ScrollBars.Both;
                }
                else {
                    T2.WordWrap = T1.WordWrap = true;
                    T2.ScrollBars = T1.ScrollBars = ScrollBars.Vertical;
                }
            }

            // Alt+L toggles whether T2 can be edited, so a result can be hand-corrected before
            // saving. The title shows the new state.
            if (e.Alt && e.KeyCode == Keys.L) {
                if (T2.ReadOnly) {
                    T2.ReadOnly = false;
                    this.Text = l2;
                }
                else {
                    T2.ReadOnly = true;
                    this.Text = l1;
                }
            }

            // Ctrl+S writes T2 to p1 as UTF-8 and is skipped when T2 is empty. FileMode.Create
            // truncates any existing file, so each save replaces the previous one rather than
            // appending.
            if (e.Control && e.KeyCode == Keys.S && !String.IsNullOrEmpty(T2.Text)) {

                if (!Directory.Exists(p0)) {
                    Directory.CreateDirectory(p0);
                }

                FileStream fs = new FileStream(p1, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                sw.Write(T2.Text);
                sw.Flush();
                sw.Close();
                fs.Close();
                this.Text = sa;
            }

            // Ctrl+A selects all in T1 when it has focus, otherwise in T2.
            if (e.Control && e.KeyCode == Keys.A) {
                if (T1.Focused) { T1.SelectAll(); } else { T2.SelectAll(); }
            }

            // Ctrl+M minimizes the window; the designer hides the maximize box.
            if (e.Control && e.KeyCode == Keys.M) {
                this.WindowState = FormWindowState.Minimized;
            }

        }

        /// <summary>
        /// Same tag deletion as Ctrl+D but with no empty check, so an empty T1 clears T2 and the
        /// title shows 0.
        /// </summary>
        private void T1_DoubleClick(object sender, EventArgs e) {
            T2.Text = Regex.Replace(T1.Text, x1, c).Trim();
            this.Text = T2.Text.Length.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same save as Ctrl+S but with no empty check, so double-clicking an empty T2 leaves E.txt
        /// as an empty file.
        /// </summary>
        private void T2_DoubleClick(object sender, EventArgs e) {

            if (!Directory.Exists(p0)) {
                Directory.CreateDirectory(p0);
            }

            FileStream fs = new FileStream(p1, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.Write(T2.Text);
            sw.Flush();
            sw.Close();
            fs.Close();
            this.Text = sa;

        }

    }

    /// <summary>
    /// Entry point; STAThread gives the UI thread the single-threaded apartment that Windows Forms
    /// and its common dialogs require.
    /// </summary>
    static class Program {
        [STAThread]
        static void Main() {
            // Visual styles and the text rendering default must be set before the first form is
            // created, which is why both calls come before Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
