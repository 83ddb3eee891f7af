// Stand-in for the Krypton.Toolkit control library, written from the callers in this project:
// it holds only the members the project's code calls.
// Context menu components, shown as a WinForms ContextMenuStrip.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    /// <summary>
    /// Base of the entries of a KryptonContextMenu.
    /// </summary>
    public abstract class KryptonContextMenuItemBase : Component
    {
        /// <summary>
        /// Adds the WinForms menu entries for this entry.
        /// </summary>
        internal abstract void AddTo(ToolStripItemCollection target);
    }

    /// <summary>
    /// A group of entries; groups are separated by a line in the shown menu.
    /// </summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public List<KryptonContextMenuItemBase> Items { get; } = new List<KryptonContextMenuItemBase>();

        /// <summary>Heading of the group (stored).</summary>
        public string Text { get; set; }

        internal override void AddTo(ToolStripItemCollection target)
        {
            if (this.Items.Count == 0)
            {
                return;
            }

            if (target.Count > 0)
            {
                target.Add(new ToolStripSeparator());
            }

            foreach (KryptonContextMenuItemBase item in this.Items)
            {
                item.AddTo(target);
            }
        }
    }

    /// <summary>
    /// A menu entry; Click is raised with the item as sender when the entry is clicked.
    /// </summary>
    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItem()
        {
            this.StateNormal = new PaletteContextMenuState(null);
        }

        public event EventHandler Click;

        public string Text { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }

        /// <summary>Stored only.</summary>
        public PaletteContextMenuState StateNormal { get; }

        internal override void AddTo(ToolStripItemCollection target)
        {
            target.Add(new ToolStripMenuItem(this.Text, this.Image, (sender, e) => this.Click?.Invoke(this, e)));
        }
    }

    /// <summary>
    /// Context menu holding its entries in Items.
    /// </summary>
    public class KryptonContextMenu : Component
    {
        private ContextMenuStrip strip;

        public KryptonContextMenu()
        {
            this.StateNormal = new PaletteContextMenuState(null);
        }

        public List<KryptonContextMenuItemBase> Items { get; } = new List<KryptonContextMenuItemBase>();

        /// <summary>Stored only.</summary>
        public PaletteContextMenuState StateNormal { get; }

        /// <summary>
        /// Shows the entries at a point given in the caller's client coordinates.
        /// </summary>
        internal void Show(Control caller, Point location)
        {
            if (this.strip == null)
            {
                this.strip = new ContextMenuStrip();
            }

            ToolStripItem[] previous = new ToolStripItem[this.strip.Items.Count];
            this.strip.Items.CopyTo(previous, 0);
            this.strip.Items.Clear();
            foreach (ToolStripItem item in previous)
            {
                item.Dispose();
            }

            foreach (KryptonContextMenuItemBase item in this.Items)
            {
                item.AddTo(this.strip.Items);
            }

            if (this.strip.Items.Count > 0)
            {
                this.strip.Show(caller, location);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.strip != null)
            {
                this.strip.Dispose();
                this.strip = null;
            }

            base.Dispose(disposing);
        }
    }
}
