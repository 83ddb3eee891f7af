// Stand-in for the Krypton.Navigator control library, written from the callers in this project:
// it holds only the members the project's code calls.
// The navigator is a WinForms TabControl whose pages are KryptonPage tab pages.

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Krypton.Toolkit;

namespace Krypton.Navigator
{
    public enum NavigatorMode
    {
        BarTabGroup
    }

    public enum ButtonDisplayLogic
    {
        NextPrevious
    }

    public enum ButtonDisplay
    {
        Hide,
        Logic
    }

    public enum CloseButtonAction
    {
        None
    }

    public enum ContextButtonAction
    {
        None
    }

    public enum DirectionButtonAction
    {
        ModeAppropriateAction
    }

    public enum MapKryptonPageImage
    {
        Small
    }

    public enum MapKryptonPageText
    {
        TextTitle
    }

    /// <summary>
    /// Settings of the navigator's close, context and next/previous buttons (stored; the
    /// TabControl shows its own scroll arrows when needed).
    /// </summary>
    public sealed class NavigatorButton
    {
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; }

        public CloseButtonAction CloseButtonAction { get; set; }

        public ButtonDisplay CloseButtonDisplay { get; set; }

        public Keys CloseButtonShortcut { get; set; }

        public ContextButtonAction ContextButtonAction { get; set; }

        public ButtonDisplay ContextButtonDisplay { get; set; }

        public MapKryptonPageImage ContextMenuMapImage { get; set; }

        public MapKryptonPageText ContextMenuMapText { get; set; }

        public DirectionButtonAction NextButtonAction { get; set; }

        public ButtonDisplay NextButtonDisplay { get; set; }

        public DirectionButtonAction PreviousButtonAction { get; set; }

        public ButtonDisplay PreviousButtonDisplay { get; set; }
    }

    /// <summary>
    /// Look of the navigator in one state (stored).
    /// </summary>
    public sealed class PaletteNavigatorState
    {
        public PaletteTriple Tab { get; } = new PaletteTriple(null);

        public PaletteBack Panel { get; } = new PaletteBack(null);
    }

    /// <summary>
    /// The navigator's pages: the TabControl's tab pages.
    /// </summary>
    public sealed class KryptonPageCollection
    {
        private readonly TabControl owner;

        internal KryptonPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(KryptonPage[] pages)
        {
            this.owner.TabPages.AddRange(pages);
        }
    }

    /// <summary>
    /// Tab control holding KryptonPage pages.
    /// </summary>
    public class KryptonNavigator : TabControl, ISupportInitialize
    {
        public KryptonNavigator()
        {
            this.Pages = new KryptonPageCollection(this);
        }

        public KryptonPageCollection Pages { get; }

        public NavigatorButton Button { get; } = new NavigatorButton();

        /// <summary>Stored only.</summary>
        public bool ControlKryptonFormFeatures { get; set; }

        /// <summary>Stored only: the pages are always shown as tabs.</summary>
        public NavigatorMode NavigatorMode { get; set; }

        /// <summary>Stored only.</summary>
        public Control Owner { get; set; }

        /// <summary>Stored only.</summary>
        public PaletteBackStyle PageBackStyle { get; set; }

        public PaletteNavigatorState StateCommon { get; } = new PaletteNavigatorState();

        public PaletteNavigatorState StateNormal { get; } = new PaletteNavigatorState();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A navigator page: a tab page whose Text is the tab caption.
    /// </summary>
    public class KryptonPage : TabPage, ISupportInitialize
    {
        /// <summary>Stored only.</summary>
        public Size AutoHiddenSlideSize { get; set; }

        /// <summary>Stored only.</summary>
        public int Flags { get; set; }

        /// <summary>Stored only.</summary>
        public bool LastVisibleSet { get; set; }

        /// <summary>Stored only.</summary>
        public string UniqueName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
