using System.Windows.Forms;
using Xunit;

namespace CEExtractor.Tests {
    public class StartTests {

        [Fact]
        public void ShowingTheWindowShowsTheTrialNotice() {
            string seen = null;
            using (Form1 f = new Form1())
            using (Timer t = new Timer { Interval = 100 }) {
                t.Tick += (s, e) => {
                    foreach (Form o in Application.OpenForms) {
                        if (o != f) { seen = o.Text; t.Stop(); o.Close(); return; }
                    }
                };
                t.Start();
                f.Show();
            }
            Assert.Equal("Trial Edition", seen);
        }
    }
}
