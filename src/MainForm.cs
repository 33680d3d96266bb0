/*
 * Runs a launcher window that draws its own four widgets (status chip, game-folder button,
 * fullscreen toggle, Play button) and handles their clicks. The "ready" or "needs" state comes
 * from whether RecompfulJoe2.exe exists in the chosen folder. That state sets the chip text and
 * colours, and it gates launching. Click hit-testing uses widget bounds that are assigned only in
 * OnPaint, so it relies on a paint having run.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RecompfulJoe2
{
    class MainForm : Form
    {
        string dataPath;
        string state;
        List<Widget> widgets = new List<Widget>();
        Font big = new Font(FontFamily.GenericSansSerif, 20);

        public MainForm(string dataPath, bool snapshot)
        {
            this.dataPath = dataPath;
            Text = "Recompful Joe 2 Launcher";
            ClientSize = new Size(900, 540);
            BackColor = Color.Black;
            // In snapshot mode the form is disabled, so it takes no user input while it is
            // rendered.
            Enabled = !snapshot;
            widgets.Add(new Widget { Kind = Kind.Chip, Group = "Game" });
            widgets.Add(new Widget { Kind = Kind.Button, Group = "Game", Text = "Game folder", Value = dataPath ?? "not set" });
            widgets.Add(new Widget { Kind = Kind.Toggle, Group = "Display", Text = "Fullscreen", Value = "Off" });
            widgets.Add(new Widget { Kind = Kind.Big, Text = "Play" });
        }

        public void CheckReady()
        {
            ForceState(dataPath != null && File.Exists(Path.Combine(dataPath, "RecompfulJoe2.exe")) ? "ready" : "needs");
        }

        public void ForceState(string state)
        {
            this.state = state;
            // Index 0 is the status chip because the constructor adds it first.
            widgets[0].Text = state == "ready" ? "Ready to play" : "Needs the game folder";
        }

        public Bitmap Snapshot(int w, int h)
        {
            ClientSize = new Size(w, h);
            Bitmap bmp = new Bitmap(w, h);
            DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
            return bmp;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            Widget x = widgets.Find(v => v.Bounds.Contains(e.Location));
            if (x == null) return;
            if (x.Kind == Kind.Toggle) x.Value = x.Value == "On" ? "Off" : "On";
            else if (x.Kind == Kind.Button)
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                // Choosing a folder re-checks readiness, so Play becomes usable at once.
                if (dialog.ShowDialog() == DialogResult.OK) { x.Value = dataPath = dialog.SelectedPath; CheckReady(); }
            }
            else if (x.Kind == Kind.Big && state == "ready")
                Process.Start(Path.Combine(dataPath, "RecompfulJoe2.exe"), widgets[2].Value == "On" ? "--fullscreen" : "");
            // Repaints so new values, state colours and bounds take effect.
            Invalidate();
        }

        // Lays the widgets out from the client size and paints them.
        protected override void OnPaint(PaintEventArgs e)
        {
            int w = ClientSize.Width;
            int h = ClientSize.Height;
            // With a height of 540, rows start at y=27, a group heading adds 36, and each row
            // advances about 77.
            float y = h / 20f;
            string group = null;
            foreach (Widget x in widgets)
            {
                if (x.Kind == Kind.Big) x.Bounds = new RectangleF(w * 0.65f, h * 0.75f, w * 0.3f, h * 0.18f);
                else
                {
                    // A heading is drawn only when the group changes, so the chip and the folder
                    // button share one "Game" heading.
                    if (x.Group != group) { e.Graphics.DrawString(group = x.Group, Font, Brushes.Silver, w / 20f, y); y += h / 15f; }
                    x.Bounds = new RectangleF(w / 20f, y, w / 2f, h / 10f);
                    y += h / 7f;
                }
                // Non-toggle widgets light up when the state is ready.
                bool lit = x.Kind == Kind.Toggle ? x.Value == "On" : state == "ready";
                e.Graphics.FillRectangle(x.Kind == Kind.Button ? Brushes.SlateGray : lit ? Brushes.SeaGreen : Brushes.DimGray, x.Bounds);
                TextRenderer.DrawText(e.Graphics, x.Value == null ? x.Text : x.Text + ": " + x.Value, x.Kind == Kind.Big ? big : Font, Rectangle.Round(x.Bounds), Color.White);
            }
        }
    }
}
