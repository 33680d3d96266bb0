using System.Drawing;

namespace RecompfulJoe2 {
    /// <summary>
    /// One option in the launcher menu.
    /// </summary>
    internal class Widget {
        public string Id;
        public string Text;    // display label
        public string Group;   // section header
        public string Value;   // current value summary
        /// <summary>
        /// Where this option sits on screen, as float coordinates.
        /// </summary>
        public RectangleF Bounds;
        public Kind Kind;
        public Widget() {}
    }
}
