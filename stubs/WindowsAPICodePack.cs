// Stand-in for the Windows API Code Pack (Taskbar and Shell): the Windows taskbar button of the
// program, its jump list, overlay icon and progress bar, kept as state that can be read back.
// The taskbar shows a jump list as it was at its last Refresh; an item the user removes from
// the shown list is reported to the next Refresh, like the shell does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Indeterminate = 0x1,
        Normal = 0x2,
        Error = 0x4,
        Paused = 0x8
    }

    public enum JumpListKnownCategoryType
    {
        Neither = 0,
        Recent = 1,
        Frequent = 2
    }

    public class TaskbarManager
    {
        private static readonly TaskbarManager _instance = new TaskbarManager();
        private readonly List<JumpListTask> _shownTasks = new List<JumpListTask>();
        private readonly List<JumpListCustomCategory> _shownCategories = new List<JumpListCustomCategory>();
        private readonly List<string> _removedItems = new List<string>();

        private TaskbarManager()
        {
        }

        public static TaskbarManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Setting this only stores the string here, whereas the Code Pack's setter gives the id to
        /// Windows as the process's application id.
        /// </summary>
        public string ApplicationId { get; set; }

        public TaskbarProgressBarState ProgressState { get; private set; }

        public int ProgressValue { get; private set; }

        public int ProgressMaximum { get; private set; }

        public Icon OverlayIcon { get; private set; }

        public string OverlayDescription { get; private set; }

        public ReadOnlyCollection<JumpListTask> JumpListTasks
        {
            get { return _shownTasks.AsReadOnly(); }
        }

        public ReadOnlyCollection<JumpListCustomCategory> JumpListCategories
        {
            get { return _shownCategories.AsReadOnly(); }
        }

        /// <summary>
        /// The progress state, value and maximum are only stored here for reading back, whereas the
        /// Code Pack shows them on the taskbar button of the program's main window.
        /// </summary>
        public void SetProgressState(TaskbarProgressBarState state)
        {
            ProgressState = state;
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            ProgressValue = currentValue;
            ProgressMaximum = maximumValue;
        }

        public void SetOverlayIcon(Icon icon, string accessibilityText)
        {
            // A clone is kept here, so the caller may dispose its own icon. The Code Pack hands
            // the icon to the taskbar button instead of keeping it.
            OverlayIcon = icon == null ? null : (Icon)icon.Clone();
            OverlayDescription = accessibilityText;
        }

        public void ResetOwnerHandle()
        {
            // The taskbar button here belongs to no window handle that could be given up.
        }

        /// <summary>
        /// What the user does on the taskbar: removes a shown item from the jump list.
        /// </summary>
        public void RemoveJumpListItem(JumpListLink link)
        {
            _removedItems.Add(JumpList.ItemText(link));
            foreach (JumpListCustomCategory category in _shownCategories)
                category.Items.Remove(link);
        }

        internal List<string> Show(List<JumpListTask> tasks, List<JumpListCustomCategory> categories)
        {
            var removed = new List<string>(_removedItems);
            _removedItems.Clear();
            _shownTasks.Clear();
            _shownTasks.AddRange(tasks);
            _shownCategories.Clear();
            foreach (JumpListCustomCategory category in categories)
            {
                var shown = new JumpListCustomCategory(category.Name);
                foreach (JumpListLink link in category.Items)
                    if (!removed.Contains(JumpList.ItemText(link)))
                        shown.Items.Add(link);
                _shownCategories.Add(shown);
            }
            return removed;
        }
    }

    public class JumpList
    {
        private readonly List<JumpListTask> _tasks = new List<JumpListTask>();
        private readonly List<JumpListCustomCategory> _categories = new List<JumpListCustomCategory>();

        private JumpList()
        {
        }

        public event EventHandler<UserRemovedJumpListItemsEventArgs> JumpListItemsRemoved;

        public event EventHandler<EventArgs> Refreshed;

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public static JumpList CreateJumpList()
        {
            return new JumpList();
        }

        internal static string ItemText(JumpListLink link)
        {
            return string.IsNullOrEmpty(link.Arguments) ? link.Path : link.Path + "\t" + link.Arguments;
        }

        public void AddCustomCategories(params JumpListCustomCategory[] categories)
        {
            _categories.AddRange(categories);
        }

        public void AddUserTasks(params JumpListTask[] tasks)
        {
            _tasks.AddRange(tasks);
        }

        public void ClearAllUserTasks()
        {
            _tasks.Clear();
        }

        public void Refresh()
        {
            List<string> removed = TaskbarManager.Instance.Show(_tasks, _categories);
            if (removed.Count > 0 && JumpListItemsRemoved != null)
                JumpListItemsRemoved(this, new UserRemovedJumpListItemsEventArgs(removed));
            if (Refreshed != null)
                Refreshed(this, EventArgs.Empty);
        }
    }

    public class JumpListCustomCategory
    {
        private readonly List<JumpListLink> _items = new List<JumpListLink>();

        public JumpListCustomCategory(string categoryName)
        {
            Name = categoryName;
        }

        public string Name { get; private set; }

        public List<JumpListLink> Items
        {
            get { return _items; }
        }

        public void AddJumpListItems(params JumpListLink[] items)
        {
            _items.AddRange(items);
        }

        public void ClearJumpList()
        {
            _items.Clear();
        }
    }

    public abstract class JumpListTask
    {
    }

    public class JumpListLink : JumpListTask
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; private set; }

        public string Title { get; private set; }

        public string Arguments { get; set; }

        public IconReference IconReference { get; set; }
    }

    public class JumpListSeparator : JumpListTask
    {
    }

    public class UserRemovedJumpListItemsEventArgs : EventArgs
    {
        public UserRemovedJumpListItemsEventArgs(IEnumerable<string> removedItems)
        {
            RemovedItems = removedItems;
        }

        public IEnumerable<string> RemovedItems { get; private set; }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
            : this()
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; private set; }

        public int ResourceId { get; private set; }
    }

    public enum StockIconIdentifier
    {
        Error = 80
    }

    public enum StockIconSizes
    {
        Large = 0,
        Small = 1,
        ShellSize = 4
    }

    /// <summary>
    /// A system icon in the size the shell uses; the icon is disposed with it.
    /// </summary>
    public class StockIcon : IDisposable
    {
        private Icon _icon;

        public StockIcon(StockIconIdentifier id, StockIconSizes size, bool isLinkOverlay, bool isSelected)
        {
            // The id and the overlay and selected flags are ignored here. Every StockIcon is the
            // error icon from SystemIcons, at the small icon size for Small and the standard size
            // otherwise, ShellSize included. The Code Pack asks the shell for the stock icon that
            // the id, size and flags select.
            Size iconSize = size == StockIconSizes.Small ? SystemInformation.SmallIconSize : SystemInformation.IconSize;
            _icon = new Icon(SystemIcons.Error, iconSize);
        }

        public Icon Icon
        {
            get { return _icon; }
        }

        public void Dispose()
        {
            if (_icon != null)
            {
                _icon.Dispose();
                _icon = null;
            }
        }
    }
}
