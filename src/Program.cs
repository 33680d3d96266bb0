/*
 * Reads command-line flags, then either renders the main form to a PNG and exits or shows it as a
 * normal window. Passing --snapshot switches to image mode, where --state and --size shape the
 * picture. Any exception from building, rendering or running the form is written to a temp log,
 * shown in a message box, and turned into exit code 1.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RecompfulJoe2
{
    enum Kind { Chip, Toggle, Button, Big }

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string dataPath = null;
            string snapPath = null;
            // The state and the 900 by 540 size are used only in snapshot mode.
            string state = "needs";
            int w = 900;
            int h = 540;
            // For example, --size 1280x720 gives w 1280 and h 720, and 1x2x3 keeps 1 and 2.
            for (int i = 0; i < args.Length; i++)
            {
                // A repeated flag overwrites the earlier value, unknown arguments are ignored, and
                // a flag given last without its value, or a bad size, is skipped.
                if (args[i] == "--data" && i + 1 < args.Length) dataPath = args[++i];
                else if (args[i] == "--snapshot" && i + 1 < args.Length) snapPath = args[++i];
                else if (args[i] == "--state" && i + 1 < args.Length) state = args[++i];
                else if (args[i] == "--size" && i + 1 < args.Length) { string[] wh = args[++i].Split('x'); if (wh.Length > 1 && int.TryParse(wh[0], out int pw) && int.TryParse(wh[1], out int ph)) { w = pw; h = ph; } }
            }

            // These two calls come before any form is created, which WinForms requires.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                MainForm form = new MainForm(dataPath, snapPath != null);

                if (snapPath != null)
                {
                    form.ForceState(state);
                    using (Bitmap bmp = form.Snapshot(w, h))
                    {
                        bmp.Save(snapPath, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    return 0;
                }

                form.CheckReady();
                Application.Run(form);
                return 0;
            }
            catch (Exception ex)
            {
                try
                {
                    // A failed log write is swallowed so the message box still appears.
                    File.WriteAllText(Path.Combine(Path.GetTempPath(), "RecompfulJoe2-launcher-error.log"), ex.ToString());
                }
                catch { }

                MessageBox.Show("The launcher hit an error:\n\n" + ex.Message,
                    "Recompful Joe 2 Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }
    }
}
