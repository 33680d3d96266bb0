using System.Collections.Generic;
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
            // A snapshot form takes no input.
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
            widgets[0].Text = state == "ready" ? "Ready to play" : "Needs the game folder";
        }

        public Bitmap Snapshot(int w, int h)
        {
            ClientSize = new Size(w, h);
            Bitmap bmp = new Bitmap(w, h);
            DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
            return bmp;
        }

        // Lays the widgets out from the client size and paints each under its group's header.
        protected override void OnPaint(PaintEventArgs e)
        {
            int w = ClientSize.Width;
            int h = ClientSize.Height;
            float y = h / 20f;
            string group = null;
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            foreach (Widget x in widgets)
            {
                if (x.Kind == Kind.Big) x.R = new RectangleF(w * 0.65f, h * 0.75f, w * 0.3f, h * 0.18f);
                else
                {
                    if (x.Group != group) { e.Graphics.DrawString(group = x.Group, Font, Brushes.Silver, w / 20f, y); y += h / 15f; }
                    x.R = new RectangleF(w / 20f, y, w / 2f, h / 10f);
                    y += h / 7f;
                }
                bool lit = x.Kind == Kind.Toggle ? x.Value == "On" : state == "ready";
                e.Graphics.FillRectangle(x.Kind == Kind.Button ? Brushes.SlateGray : lit ? Brushes.SeaGreen : Brushes.DimGray, x.R);
                e.Graphics.DrawString(x.Value == null ? x.Text : x.Text + ": " + x.Value, x.Kind == Kind.Big ? big : Font, Brushes.White, x.R, center);
            }
        }
    }
}
