/*
 * Builds the tray icon's context menu and turns each item click into a parameterless event that an
 * owner subscribes to. Create must run first, because it makes the strip and fills the item fields
 * that ToggleMenuItem and the language-change handler both rely on. ToggleMenuItem switches which
 * of Start and Stop is enabled. A language change rewrites every caption and marshals to the
 * strip's thread when needed. The Exit event detaches all of its subscribers after raising them
 * once.
 */
using midaTra.PluginInfrastructure.Helpers;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace midaTra.Tray
{
    public class ContextMenuHelper
    {
        /// <summary>
        /// Each item gets one of these names when it is created. ToggleMenuItem finds the Start and
        /// Stop items again by these names rather than through the fields.
        /// </summary>
        const string MenuItemNameStart = "miStart";
        const string MenuItemNameStop = "miStop";
        const string MenuItemNameRestart = "miRestart";
        const string MenuItemNameHistory = "miHistory";
        const string MenuItemNameExit = "miExit";

        /// <summary>
        /// Filled through ref by AddMenuItem during Create and null until then. The caption update
        /// skips items that are still null.
        /// </summary>
        ToolStripMenuItem miStart;
        ToolStripMenuItem miStop;
        ToolStripMenuItem miRestart;
        ToolStripMenuItem miHistory;
        ToolStripMenuItem miExit;

        /// <summary>
        /// Null until Create runs, and AddMenuItem and AddSeparator add nothing while it is null.
        /// </summary>
        ContextMenuStrip Menu;

        public delegate void ClosedClick();
        public event ClosedClick OnClosedClick;
        public delegate void StartClick();
        public event StartClick OnStartClick;
        public delegate void StopClick();
        public event StopClick OnStopClick;
        public delegate void RestartClick();
        public event RestartClick OnRestartClick;
        public delegate void HistoryClick();
        public event HistoryClick OnHistoryClick;

        /// <summary>
        /// The subscription is made at construction, before Create. A language change that arrives
        /// before Create therefore reaches null items, and ChangeMenuItemText skips them.
        /// </summary>
        public ContextMenuHelper()
        {
            LocalizationManager.OnLanguageChanged += LocalizationManager_OnLanguageChanged;
        }
        
        /// <summary>
        /// Uses the same resource keys as Create, so each caption is rebuilt from its own key in
        /// the new language.
        /// </summary>
        void LocalizationManager_OnLanguageChanged()
        {
            ChangeMenuItemText(miStart, LocalizationManager.GetMessage("CaptionButtonStart"));
            ChangeMenuItemText(miStop, LocalizationManager.GetMessage("CaptionButtonStop"));
            ChangeMenuItemText(miRestart, LocalizationManager.GetMessage("CaptionButtonRestart"));
            ChangeMenuItemText(miHistory, LocalizationManager.GetMessage("CaptionButtonHistory"));
            ChangeMenuItemText(miExit, LocalizationManager.GetMessage("CaptionButtonExit"));   
        }

        /// <summary>
        /// Each click handler checks for subscribers first, because raising an event that has none
        /// would throw a NullReferenceException.
        /// </summary>
        void Start_Click(object sender, EventArgs e)
        {
            if (OnStartClick != null)
                OnStartClick();
        }

        void Stop_Click(object sender, EventArgs e)
        {
            if (OnStopClick != null)
                OnStopClick();
        }

        void Restart_Click(object sender, EventArgs e)
        {
            if (OnRestartClick != null)
                OnRestartClick();
        }

        void History_Click(object sender, EventArgs e)
        {
            if (OnHistoryClick != null)
                OnHistoryClick();
        }

        void Exit_Click(object sender, EventArgs e)
        {
            if (OnClosedClick != null)
            {
                OnClosedClick();

                // After raising once, every subscriber is removed, so a second Exit click finds
                // none and does nothing. The loop walks the array GetInvocationList returned
                // before any removal, so unsubscribing inside it is allowed.
                foreach (var handler in OnClosedClick.GetInvocationList())
                    OnClosedClick -= handler as ClosedClick;
            }
        }

        /// <summary>
        /// Must run before ToggleMenuItem, which reads Menu. Items are added in this order: start,
        /// stop, restart, history, separator, exit.
        /// </summary>
        public ContextMenuStrip Create()
        {
            Menu = new ContextMenuStrip();

            // Items appear in the order of these calls. The separator before Exit sets it apart
            // from the server commands.
            AddMenuItem(ref miStart, MenuItemNameStart, LocalizationManager.GetMessage("CaptionButtonStart"), new EventHandler(Start_Click), Properties.Resources.Start);
            AddMenuItem(ref miStop, MenuItemNameStop, LocalizationManager.GetMessage("CaptionButtonStop"), new EventHandler(Stop_Click), Properties.Resources.Stop);
            AddMenuItem(ref miRestart, MenuItemNameRestart, LocalizationManager.GetMessage("CaptionButtonRestart"), new EventHandler(Restart_Click), Properties.Resources.Restart);
            AddMenuItem(ref miHistory, MenuItemNameHistory, LocalizationManager.GetMessage("CaptionButtonHistory"), new EventHandler(History_Click), Properties.Resources.History);
            AddSeparator();
            AddMenuItem(ref miExit, MenuItemNameExit, LocalizationManager.GetMessage("CaptionButtonExit"), new EventHandler(Exit_Click), Properties.Resources.Exit);

            return Menu;
        }

        public void ToggleMenuItem(bool started)
        {
            ToolStripMenuItem MenuItemStart = null;
            ToolStripMenuItem MenuItemStop = null;

            // The loop stops as soon as both items are found, in either order. If either is
            // missing, the check below leaves both unchanged.
            foreach (ToolStripItem item in Menu.Items)
            {
                // Separators are skipped here because they are not ToolStripMenuItem instances.
                if (item is ToolStripMenuItem)
                {
                    if (item.Name == MenuItemNameStart)
                    {
                        MenuItemStart = item as ToolStripMenuItem;

                        if (MenuItemStop != null)
                            break;
                    }

                    if (item.Name == MenuItemNameStop)
                    {
                        MenuItemStop = item as ToolStripMenuItem;

                        if (MenuItemStart != null)
                            break;
                    }
                }
            }

            // With started = true, Start is disabled and Stop enabled; with false it is the
            // reverse.
            if (MenuItemStart != null && MenuItemStop != null)
            {
                MenuItemStart.Enabled = !started;
                MenuItemStop.Enabled = started;
            }
        }

        /// <summary>
        /// The item is passed by ref so the caller's field receives the created item. With no Menu,
        /// the field keeps its old value.
        /// </summary>
        void AddMenuItem(ref ToolStripMenuItem menuItem, string name, string text, EventHandler eventHandler, Bitmap image)
        {
            if (Menu != null)
            {
                menuItem = new ToolStripMenuItem();
                menuItem.Name = name;
                menuItem.Text = text;
                menuItem.Click += eventHandler;
                menuItem.Image = image;

                Menu.Items.Add(menuItem);
            }
        }

        void AddSeparator()
        {
            if (Menu != null)
            {
                ToolStripSeparator separator = new ToolStripSeparator();
                Menu.Items.Add(separator);
            }
        }
        
        /// <summary>
        /// Owner is the owning strip; GetCurrentParent stays null until the menu is first shown.
        /// Invoke fails before that strip has a handle, so in that case the change is deferred to
        /// HandleCreated.
        /// </summary>
        void ChangeMenuItemText(ToolStripMenuItem menuItem, string text)
        {
            // Items are null before Create, and in that case the caption change is dropped.
            if (menuItem != null)
            {
                // Check if we need to invoke the methods from main thread or not

                if (menuItem.Owner.InvokeRequired)
                {
                    if (menuItem.Owner.IsHandleCreated)
                        menuItem.Owner.Invoke(new MethodInvoker(delegate { InvokeTextChange(menuItem, text); }));
                    else
                    {
                        // The handler captures this text. If several changes queue up before the
                        // handle exists, they run in subscription order, so the last language
                        // wins.
                        menuItem.Owner.HandleCreated += delegate
                        {
                            InvokeTextChange(menuItem, text);
                        };
                    }
                }
                else
                    InvokeTextChange(menuItem, text);
            }
        }

        /// <summary>
        /// The direct, invoked and deferred paths all share this method, so the assignment is the
        /// same on each path.
        /// </summary>
        void InvokeTextChange(ToolStripMenuItem menuItem, string text)
        {
            menuItem.Text = text;
        }
    }
}
