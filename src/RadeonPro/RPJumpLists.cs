/*
 * Wraps the Windows API Code Pack taskbar and jump list for one application: it sets the
 * application id, builds localized custom categories and user tasks, shows overlay and progress
 * state, and reports items the user removes. The jump list and its two categories are shared state
 * created by InitializeJumpList, so SetApplicationId, Translator and ProgramExecutable should be
 * set before it runs, and AddUserTasks, LoadProfile and PinProfile only work after it. Every link
 * built here launches ProgramExecutable with command-line arguments. Shell removal notifications
 * are split into path and arguments and passed on through ItemRemoved.
 */
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;
using RadeonPro.Localization;
using System.Drawing;

namespace RadeonPro
{
    /// <summary>
    /// Manages the Windows 7 Jump List and taskbar state
    /// </summary>
    public class RPJumpLists
    {
        /// <summary>
        /// Stays null if InitializeJumpList fails or is never called; AddUserTasks uses it outside
        /// any try block, so it depends on a successful initialization.
        /// </summary>
        JumpList jumpList;
        /// <summary>
        /// LoadProfile adds entries to this category and PinProfile adds them to the favorites
        /// category below.
        /// </summary>
        JumpListCustomCategory _category_frequent;
        JumpListCustomCategory _category_favorites;
        

        /// <summary>
        /// Occurs when User ItemRemoved from JumpList
        /// </summary>
        public event JumpListItemRemovedEventHandler ItemRemoved;

        /// <summary>
        /// Occurs when JumpList Refreshed
        /// </summary>
        public event EventHandler Refreshed;

        /// <summary>
        /// Its indexer supplies the localized category and task titles, so it must be set before
        /// InitializeJumpList and AddUserTasks run.
        /// </summary>
        Translator my_lang;
        public Translator Translator
        {
            get { return my_lang; }
            set { my_lang = value; }
        }
        
        /// <summary>
        /// Every task and category link launches this path; its directory is also where
        /// AddUserTasks looks for RPJumpLists.dll to take task icons from.
        /// </summary>
        string _myExecutable;

        /// <summary>
        /// My Executable
        /// </summary>
        public string ProgramExecutable
        {
            get { return _myExecutable; }
            set { _myExecutable = value; }
        }

        string _appId;

        /// <summary>
        /// Set Application Id
        /// </summary>
        /// <param name="appId"></param>
        public void SetApplicationId(string appId)
        {
            // Windows groups a taskbar button and its jump list by this id, so it is set before
            // InitializeJumpList creates the list.
            _appId = appId;
            TaskbarManager.Instance.ApplicationId = appId;
        }

        /// <summary>
        /// Create a new JumpList.
        /// </summary>
        public void InitializeJumpList()
        {
            try
            {
                // If creation throws, a message box is shown and the method returns, leaving the
                // categories and event handlers unset.
                jumpList = JumpList.CreateJumpList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RadeonPro: Can't create Jumplist :´(");
                return;
            }
            jumpList.JumpListItemsRemoved += new EventHandler<UserRemovedJumpListItemsEventArgs>(jumpList_JumpListItemsRemoved);

            // Neither hides the shell's own Recent and Frequent lists, so only the custom
            // categories below appear.
            jumpList.KnownCategoryToDisplay = JumpListKnownCategoryType.Neither;

            jumpList.Refreshed += new EventHandler<EventArgs>(jumpList_Refreshed);

            _category_frequent = new JumpListCustomCategory(my_lang["jumplist_frequent"]);
            _category_favorites = new JumpListCustomCategory(my_lang["jumplist_favorites"]);

            // Argument order sets display order, so favorites appear above frequent.
            jumpList.AddCustomCategories(_category_favorites, _category_frequent);

            // Starts with no progress indicator on the taskbar button.
            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);

            
        }
        
        /// <summary>
        /// Add user tasks to JumpList
        /// </summary>
        public void AddUserTasks(int monitoring)
        {
  
            // ProgramExecutable must be set here. Icon index 0 in the DLL marks the new-profile
            // task, and index 6 marks whichever of enable or disable matches the current state.
            var path_to_my_dir = Path.GetDirectoryName(_myExecutable);
            var path_to_assembly_dll = Path.Combine(path_to_my_dir, "RPJumpLists.dll");


            // Clearing first means repeated calls replace the tasks instead of appending to them;
            // the tasks added below are committed by a later Refresh, such as InvokeRefresh.
            jumpList.ClearAllUserTasks();
            jumpList.Refresh();

            jumpList.AddUserTasks(
                new JumpListLink(_myExecutable, my_lang["jumplist_new_profile"])
                {
                    Arguments = "--new",

                    IconReference = new IconReference(path_to_assembly_dll, 0)
                }
            );

            jumpList.AddUserTasks(
                new JumpListSeparator()
            );

            // For example, monitoring 1 puts icon 6 on the --enable task, 0 puts it on --disable,
            // and any other value, such as -1, leaves both tasks without an icon.
            if (monitoring == 1)
            {
                jumpList.AddUserTasks(
                    new JumpListLink(_myExecutable, my_lang["jumplist_active"])
                    {
                        Arguments = "--enable",
                        IconReference = new IconReference(path_to_assembly_dll, 6)
                    }
                );

                jumpList.AddUserTasks(
                   new JumpListLink(_myExecutable, my_lang["jumplist_inactive"])
                   {
                       Arguments = "--disable"
                   }
               );

            }
            else if (monitoring == 0)
            {
                jumpList.AddUserTasks(
                    new JumpListLink(_myExecutable, my_lang["jumplist_active"])
                    {
                        Arguments = "--enable"

                    }
                );

                jumpList.AddUserTasks(
                   new JumpListLink(_myExecutable, my_lang["jumplist_inactive"])
                   {
                       Arguments = "--disable",
                       IconReference = new IconReference(path_to_assembly_dll, 6)
                   }
               );
            }
            else
            {
                jumpList.AddUserTasks(
                    new JumpListLink(_myExecutable, my_lang["jumplist_active"])
                    {
                        Arguments = "--enable",
                    }
                );

                jumpList.AddUserTasks(
                   new JumpListLink(_myExecutable, my_lang["jumplist_inactive"])
                   {
                       Arguments = "--disable",
                   }
               );
            }
        }

        /// <summary>
        /// Clears all entries in the favorites category.
        /// </summary>
        public void ClearFavorites()
        {
            // Exceptions are swallowed, including the case where InitializeJumpList failed and the
            // category is null.
            try
            {
                _category_favorites.ClearJumpList();
            }
            catch { }
        }
        
        /// <summary>
        /// Clears all entries in the frequent category.
        /// </summary>
        public void ClearFrequent()
        {
            try
            {
                _category_frequent.ClearJumpList();
            }
            catch { }
        }

        /// <summary>
        /// Raises the Refreshed event
        /// </summary>
        void jumpList_Refreshed(object sender, EventArgs e)
        {
            // Forwards the jump list as the sender rather than this wrapper.
            if (Refreshed != null) { Refreshed(sender, e); }
        }

        /// <summary>
        /// Refreshes the JumpList
        /// </summary>
        public void InvokeRefresh()
        {
            try
            {
                // Commits pending tasks and category items to the shell; errors are ignored.
                jumpList.Refresh();
            } catch { }
        }

        public void SetTaskbarBusyState()
        {
            try
            {
                // The stock Error icon is disposed when the using block ends, right after
                // SetOverlayIcon receives it; the overlay text is empty.
                using (StockIcon stockIcon = new StockIcon(StockIconIdentifier.Error, StockIconSizes.ShellSize, false, false))
                {
                    TaskbarManager.Instance.SetOverlayIcon(stockIcon.Icon, "");
                }
            } catch { }
        }

        public void ResetTaskbarState()
        {
            try
            {
                // A null icon removes the overlay set by SetTaskbarBusyState.
                TaskbarManager.Instance.SetOverlayIcon(null, "");
            }
            catch { }
        }

        public void HideFromTaskbar()
        {
            try
            {
                // Any exception from the taskbar manager is ignored.
                TaskbarManager.Instance.ResetOwnerHandle();
            } catch { }
        }

        public void SetProgressState(string state)
        {
            try
            {
                // The state name is matched to TaskbarProgressBarState ignoring case, so "normal",
                // "Normal" and the native "TBPF_NORMAL" all work; an unknown name leaves the state unchanged.
                TaskbarProgressBarState pState = (TaskbarProgressBarState)Enum.Parse(typeof(TaskbarProgressBarState), state.Replace("TBPF_", ""), ignoreCase: true);
                TaskbarManager.Instance.SetProgressState(pState);
            }
            catch { }
        }

        public void SetProgressValue(int value)
        {
            // Uses a 0 to 100 scale, so a value of 40 shows 40 percent.
            SetProgressValue(value, 100);
        }

        public void SetProgressValue(int value, int max)
        {
            // Unlike the other taskbar calls in this class, this one has no try block, so
            // exceptions reach the caller.
            TaskbarManager.Instance.SetProgressValue(value, max);
        }

        public void LoadProfile(string exe, string name, string args)
        {
            InternalAddToCategory(_category_frequent, exe, name, args);
        }

        public void PinProfile(string exe, string name, string args)
        {
            InternalAddToCategory(_category_favorites, exe, name, args);
        }

        /// <summary>
        /// Builds a link titled with name that runs ProgramExecutable with arguments like --start
        /// "C:\Games\a.exe" and uses the first icon from exe; errors are swallowed.
        /// </summary>
        internal void InternalAddToCategory(JumpListCustomCategory cat, string exe, string name, string args)
        {
            try
            {
                cat.AddJumpListItems(
                    new JumpListLink(_myExecutable, name)
                    {
                        Arguments = string.Format("--start \"{0}\"", exe.Replace("\"", "\"")),
                        IconReference = new IconReference(exe, 0)
                    }
                );
            }
            catch { }
        }

        /// <summary>
        /// Occurs when User remove from JumpList
        /// </summary>
        void jumpList_JumpListItemsRemoved(object sender, UserRemovedJumpListItemsEventArgs e)
        {
            // Entries may hold a path and arguments separated by a tab: "a.exe\tx" gives path
            // a.exe and args x, an entry with no tab gives empty args, and parts after a second
            // tab are not used. Null entries are skipped, and each entry has its own try so one
            // failure does not stop the rest.
            foreach (string path in e.RemovedItems)
            {
                try
                {
                    if (path != null)
                    {
                        string[] parts = path.Split('\t');
                        if (parts.Length > 1)
                        {
                            this.InvokeJumpListItemRemovedEventHandler(sender, parts[0], parts[1]);
                        }
                        else
                        {
                            this.InvokeJumpListItemRemovedEventHandler(sender, path, string.Empty);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Notify JumpListItemRemovedEventHandler EventHandler
        /// </summary>
        private void InvokeJumpListItemRemovedEventHandler(object sender, string path, string args)
        {
            // With no subscribers the removal is dropped without any error.
            if (ItemRemoved != null)
            {
                ItemRemoved(sender, new JumpListItemRemovedEventArgs(path, args));
            }
        }
    }
}
