/*
 * Builds the set of installed games from two sources: folders under a shared games directory and
 * numeric subkeys of a per-user registry key. An XML cache file records each game's id, names,
 * folder and executables, so later runs can skip folder searches. Refresh drives the work: it
 * loads or recreates the cache, passes each shared folder to ParseFromFolder, then passes each
 * registry id not already found to ParseFromRegistry. Between items it reports progress through
 * one reused ProgressEventArgs and polls the cancel event. Callers must set the cancel event
 * before Refresh, and the translator too when a progress handler is attached, and then read the
 * results from GetEntries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using RadeonPro;
using RadeonPro.Localization;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Text.RegularExpressions;

/// <summary>
/// Detects installed games.
/// </summary>
public sealed class ApplicationScanner
{
    /// <summary>
    /// The games\public folder under the constructor's path. Its Shared subfolder is scanned first,
    /// and TryFindInBaseFolder searches the rest.
    /// </summary>
    private string _basePath;
    private ApplicationEntryMap _gamesInstalled;
    /// <summary>
    /// File name prefixes read from an embedded '|'-separated list. An executable whose name starts
    /// with any of them, ignoring case, is not collected.
    /// </summary>
    private List<string> _skippedPrefixes;
    private string _dbFilePath;
    /// <summary>
    /// In-memory copy of the cache file at _dbFilePath. Every change to it is saved to disk
    /// straight away.
    /// </summary>
    private XmlDocument _xmlGamesDatabase;
    private Dictionary<string, string> _dictGameEquivalences;
    private Translator _translator;
    private EntryCatalog _catalog;
    private ManualResetEvent _cancelEvent;

    /// <summary>
    /// When true, Refresh ignores an existing cache file, and GetExecutables scans folders instead
    /// of reading cached executables.
    /// </summary>
    private bool _forceRescan = false;

    /// <summary>
    /// One args object shared by every progress report, so the counter and status carry over from
    /// one report to the next.
    /// </summary>
    private ProgressEventArgs _gameeventargs;

    private CancelEventHandler CancelRequestedHandler;
    private ProgressEventHandler ProgressHandler;

    public ApplicationScanner(string basepath)
    {
        _basePath = Path.Combine(basepath, "games\\public");
        _dbFilePath = Path.Combine(BaseForm.RadeonProLocalData, "GamesCache.xml");
        _xmlGamesDatabase = new XmlDocument();
        // With no resolver, external resources referenced from the cache file are not fetched
        // while it loads.
        _xmlGamesDatabase.XmlResolver = null;
        _gamesInstalled = new ApplicationEntryMap();

        StreamReader prefixReader = new StreamReader(BaseForm.GetEmbeddedFile("RadeonPro.garbage-folders.txt"));
        _skippedPrefixes = new List<string>(prefixReader.ReadToEnd().Split('|'));
        prefixReader.Close();

        _dictGameEquivalences = new Dictionary<string, string>();

        StreamReader namesReader = new StreamReader(BaseForm.GetEmbeddedFile("RadeonPro.game-names-format.txt"));
        // Splitting on both '\r' and '\n' leaves an empty string between the two characters of
        // each CRLF; the length check below drops those.
        string[] lines = namesReader.ReadToEnd().Split(new char[2] { '\r', '\n'});
        foreach (string line in lines)
        {
            if (line.Length > 1)
            {
                string[] parts = line.Split(new char[1] { '|' });
                // Each kept line must contain '|' because parts[1] is read. Text after a second
                // '|' is ignored, and a repeated key makes Add throw.
                _dictGameEquivalences.Add(parts[0], parts[1]);
            }
        }
        namesReader.Close();

        _gameeventargs = new ProgressEventArgs();

        // Catalog of known entries by id, which LoadFromCatalog uses to name games found only in
        // the registry.
        _catalog = new EntryCatalog(basepath);
    }

    /// <summary>
    /// Subscribes without a lock. It combines the handler with the current delegate and publishes
    /// the result with CompareExchange, retrying when another thread changed the field in between,
    /// so concurrent subscriptions are not lost.
    /// </summary>
    public void AddCancelRequested(CancelEventHandler value)
    {
        CancelEventHandler handler2 = this.CancelRequestedHandler;
        CancelEventHandler comparand;
        do
        {
            comparand = handler2;
            CancelEventHandler handler3 = (CancelEventHandler)Delegate.Combine(comparand, value);
            handler2 = System.Threading.Interlocked.CompareExchange<CancelEventHandler>(ref this.CancelRequestedHandler, handler3, comparand);
        }
        while (handler2 != comparand);
    }

    /// <summary>
    /// Same retry loop as AddCancelRequested, but removes the handler instead of combining it.
    /// </summary>
    public void RemoveCancelRequested(CancelEventHandler value)
    {
        CancelEventHandler handler2 = this.CancelRequestedHandler;
        CancelEventHandler comparand;
        do
        {
            comparand = handler2;
            CancelEventHandler handler3 = (CancelEventHandler)Delegate.Remove(comparand, value);
            handler2 = System.Threading.Interlocked.CompareExchange<CancelEventHandler>(ref this.CancelRequestedHandler, handler3, comparand);
        }
        while (handler2 != comparand);
    }

    /// <summary>
    /// Same retry loop as AddCancelRequested, applied to the progress handler.
    /// </summary>
    public void AddProgress(ProgressEventHandler value)
    {
        ProgressEventHandler handler2 = this.ProgressHandler;
        ProgressEventHandler comparand;
        do
        {
            comparand = handler2;
            ProgressEventHandler handler3 = (ProgressEventHandler)Delegate.Combine(comparand, value);
            handler2 = System.Threading.Interlocked.CompareExchange<ProgressEventHandler>(ref this.ProgressHandler, handler3, comparand);
        }
        while (handler2 != comparand);
    }

    public void RemoveProgress(ProgressEventHandler value)
    {
        ProgressEventHandler handler2 = this.ProgressHandler;
        ProgressEventHandler comparand;
        do
        {
            comparand = handler2;
            ProgressEventHandler handler3 = (ProgressEventHandler)Delegate.Remove(comparand, value);
            handler2 = System.Threading.Interlocked.CompareExchange<ProgressEventHandler>(ref this.ProgressHandler, handler3, comparand);
        }
        while (handler2 != comparand);
    }

    public void SetForceRescan(bool value)
    {
        _forceRescan = value;
    }

    public void SetTranslator(Translator value)
    {
        _translator = value;
    }

    public ApplicationEntryMap GetEntries()
    {
        return _gamesInstalled;
    }

    public void SetCancelToken(ManualResetEvent value)
    {
        _cancelEvent = value;
    }

    public void Refresh()
    {
        // Results are rebuilt from nothing on each call; only the cache file keeps what earlier
        // runs learned.
        _gamesInstalled.Clear();

        bool cacheLoaded = false;
        if (File.Exists(_dbFilePath) && !_forceRescan)
        {
            // A malformed cache file makes Load throw out of Refresh; a forced rescan skips
            // loading and rebuilds the file.
            _xmlGamesDatabase.Load(_dbFilePath);
            cacheLoaded = true;
        }

        // Replaces the cache with an empty Games document and saves it, which discards every
        // cached game and its executables.
        if (!cacheLoaded)
        {
            _xmlGamesDatabase.RemoveAll();
            _xmlGamesDatabase.AppendChild(
                _xmlGamesDatabase.CreateXmlDeclaration("1.0", "utf-8", null));
            _xmlGamesDatabase.AppendChild(
                _xmlGamesDatabase.CreateElement("Games"));
            _xmlGamesDatabase.Save(_dbFilePath); 
        }

        // GetDirectories throws if the Shared folder is missing, before any progress is reported.
        DirectoryInfo dirinfo_games = new DirectoryInfo(Path.Combine(_basePath, "Shared"));
        DirectoryInfo[] di_games_shared = dirinfo_games.GetDirectories();

        string[] games_installed = new string[0];

        // Subkey names are read here only to size the progress range; the key is opened again
        // below for the real pass.
        RegistryKey rkey = Registry.CurrentUser.OpenSubKey(@"Software\ATI Technologies\Installed Apps RadeonPro");
        if (rkey != null)
        {
            games_installed = rkey.GetSubKeyNames();
            rkey.Close();
        }

        // Example: 12 shared folders and 5 registry subkeys give a maximum of 17. The counter goes
        // up once per item before the cancel check, so a cancelled run stops short of the maximum.
        int progressMax = di_games_shared.Length + games_installed.Length;
        if (ProgressHandler != null)
        {
            _gameeventargs.GameMaxProgress = progressMax;
            _gameeventargs.GameCurrentProgress = 0;
            _gameeventargs.GameStatus = _translator["GameInstalls-Status-Start"];
            ProgressHandler(this, _gameeventargs);
        }

        try
        {
            foreach (DirectoryInfo di_subfolder in dirinfo_games.GetDirectories())
            {
                if (ProgressHandler != null)
                {
                    _gameeventargs.GameCurrentProgress++;
                    _gameeventargs.GameStatus = string.Format("{0} '{1}'", _translator["DetectingGame"], di_subfolder.Name);
                    ProgressHandler(this, _gameeventargs);
                }

                // WaitOne with a zero timeout polls the event without blocking. A signalled event
                // ends the scan but keeps the entries found so far.
                if (_cancelEvent.WaitOne(0, false))
                    break;

                ApplicationEntry gi;
                if (ParseFromFolder(di_subfolder, out gi))
                {
                    // When two folders report the same id, the entry from the first folder is
                    // kept.
                    if (!_gamesInstalled.ContainsKey(gi.Id))
                    {
                        _gamesInstalled.Add(gi.Id, gi);
                    }
                }
            }

            // Cancelling after the folder pass skips the registry pass entirely; the finally block
            // still runs.
            if (_cancelEvent.WaitOne(0, false))
                return;

            rkey = Registry.CurrentUser.OpenSubKey(@"Software\ATI Technologies\Installed Apps RadeonPro");
            if (rkey != null)
            {
                foreach (string subkey in games_installed)
                {
                    if (ProgressHandler != null)
                    {
                        _gameeventargs.GameCurrentProgress++;
                        _gameeventargs.GameStatus = string.Format("{0} '{1}'", _translator["DetectingGame"], subkey);
                        ProgressHandler(this, _gameeventargs);
                    }

                    if (_cancelEvent.WaitOne(0, false))
                        break;

                    int gamebaseid;
                    // Skips subkeys whose names are not integers and ids that already came from a
                    // folder, so folder results take precedence over registry ones.
                    if (Int32.TryParse(subkey, out gamebaseid) && !_gamesInstalled.ContainsKey(gamebaseid))
                    {
                        RegistryKey sskey = rkey.OpenSubKey(subkey);
                        if (sskey != null)
                        {
                            // Only an Installed value equal to 1 counts; a missing value reads as
                            // 0.
                            int installed = (int)sskey.GetValue("Installed", 0);
                            if (installed == 1)
                            {
                                ApplicationEntry gi;
                                if (ParseFromRegistry(sskey, out gi))
                                {
                                    if (_gamesInstalled.ContainsKey(gi.Id))
                                    {
                                        continue;
                                    }
                                    _gamesInstalled.Add(gi.Id, gi);
                                }
                            }
                            sskey.Close();
                        }
                    }
                }
            }
        }
        finally
        {
            // Closes the key opened for the registry pass; it is null when that key was absent.
            if (rkey != null)
                rkey.Close();

            // A last report is sent even after cancellation or an exception, and anything the
            // handler throws here is swallowed so it cannot replace the original exception.
            try
            {
                if (ProgressHandler != null)
                {
                    _gameeventargs.GameStatus = "DetectingGame";
                    ProgressHandler(this, _gameeventargs);
                }
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Returns false and a null entry when the catalog has no entry with that id.
    /// </summary>
    private bool LoadFromCatalog(int gamebaseid, out ApplicationEntry currentGame)
    {
        if (_catalog.GetEntries().ContainsKey(gamebaseid))
        {
            currentGame = _catalog.GetEntries()[gamebaseid];
            return true;
        }

        currentGame = null;
        return false;
    }

    /// <summary>
    /// Looks up the game listing at the games web service.
    /// </summary>
    /// <param name="gamebaseid"></param>
    /// <param name="currentGame"></param>
    /// <returns></returns>
    private bool LoadFromWebService(int gamebaseid, out ApplicationEntry currentGame)
    {
        string strRequest = string.Format(
            "http://{0}/games/{1}.json", BaseForm.RadeonProSite, gamebaseid);

        HttpDownloader wr = new HttpDownloader();
        wr.SetUrl(strRequest);
        wr.BufferSize = 16384;
        wr.GetRequestCookies().Add(new Uri("http://" + BaseForm.RadeonProSite), new System.Net.Cookie("ATIAppDetection", "True", "/"));
        wr.GetRequestCookies().Add(new Uri("http://" + BaseForm.RadeonProSite), new System.Net.Cookie("ATIGameDetection", "True", "/"));

        // A failed download or parse returns false and writes nothing to the cache, so a later
        // call tries again. Only an empty parsed name is recorded, as an empty cache entry.
        try
        {
            ApplicationEntry gi = new ApplicationEntry();
            gi.Id = gamebaseid;

            string html = wr.DownloadString("GET");

            // The answer holds a line "<id>: <name>"; without it Groups["valor"].Value is empty.
            Regex regInfo = new Regex(string.Format(@"{0}: (?'valor'.*?)$", gamebaseid), RegexOptions.IgnoreCase);
            Match mchInfo = regInfo.Match(html);

            if (mchInfo != null)
            {
                gi.DisplayName = mchInfo.Groups["valor"].Value;
                // Example: a listing name 'Title (2004)' becomes 'Title ' with a trailing space,
                // because only the parenthesised digits are removed.
                gi.Name = StripParenthesisedDigits(gi.DisplayName);

                if (gi.Name.Length == 0)
                {
                    // ParseFromRegistry reads a cached node with an empty name as a game that is
                    // known to be unresolved.
                    AddEmptyCacheEntry(gamebaseid);
                    currentGame = null;
                    return false;
                }
            }
            else
            {
                AddEmptyCacheEntry(gamebaseid);
                currentGame = null;
                return false;
            }
            currentGame = gi;
            return true;
        }
        catch
        {
            currentGame = null;
            return false;
        }
    }

    /// <summary>
    /// Replaces the Executable children of the game's cache node with the given list and saves.
    /// Nothing happens when the game has no node.
    /// </summary>
    private void UpdateCachedExecutables(int gamebaseid, List<string> executables)
    {
        XmlNode xnode = _xmlGamesDatabase.SelectSingleNode(string.Format("/Games/Game[@GameBaseId='{0}']", gamebaseid));
        if (xnode != null)
        {
            List<XmlNode> removenodes;
            if (xnode.ChildNodes != null && xnode.ChildNodes.Count > 0)
            { 
                // Children are collected first because ChildNodes is live, and removing from it
                // while enumerating it would disturb the loop.
                removenodes = new List<XmlNode>();
                foreach (XmlNode xexecutable in xnode.ChildNodes)
                {
                    removenodes.Add(xexecutable);
                }
                foreach (XmlNode xremove in removenodes)
                {
                    xnode.RemoveChild(xremove);
                }
            }
            foreach (string basename in executables)
            {
                XmlNode xexecutable = xnode.AppendChild(_xmlGamesDatabase.CreateElement("Executable"));
                xexecutable.InnerText = basename;
            }
            _xmlGamesDatabase.Save(_dbFilePath);
        }
    }

    /// <summary>
    /// Records an id with an empty hash, name and path, marking it as unresolved. An existing node
    /// for the id is left as it is.
    /// </summary>
    private void AddEmptyCacheEntry(int gamebaseid)
    {
        if (_xmlGamesDatabase.SelectSingleNode(string.Format("/Games/Game[@GameBaseId='{0}']", gamebaseid)) == null)
        {
            XmlNode xgame = _xmlGamesDatabase.DocumentElement.AppendChild(_xmlGamesDatabase.CreateElement("Game"));
            xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameBaseId")).Value = gamebaseid.ToString();
            xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameHash")).Value = string.Empty;
            xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameName")).Value = string.Empty;
            xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GamePath")).Value = string.Empty;
            _xmlGamesDatabase.Save(_dbFilePath);
        }
    }

    /// <summary>
    /// Removes every parenthesised run of digits, including an empty '()', and keeps the
    /// surrounding spaces. Example: 'Game (2010) (1)' becomes 'Game' followed by two spaces.
    /// </summary>
    internal static string StripParenthesisedDigits(string value)
    {
        Regex regYear = new Regex(@"(\([0-9]*\))");
        return regYear.Replace(value, string.Empty);
    }

    private bool ParseFromFolder(DirectoryInfo dirLocation, out ApplicationEntry currentGame)
    {
        int idgame = GetGameId(dirLocation);
        // An id of 0 means neither gameid.ini nor a .cat file produced a number, so the folder is
        // ignored.
        if (idgame != 0)
        {
            currentGame = new ApplicationEntry();
            currentGame.Id = idgame;
            currentGame.DisplayName = currentGame.Name = FormatFolderName(dirLocation.Name);

            XmlNode xnode = _xmlGamesDatabase.SelectSingleNode(string.Format("/Games/Game[@GameBaseId='{0}']", idgame));
            // A node is written only for a new id; an existing node keeps its stored names and
            // path.
            if (xnode == null)
            {
                XmlNode xgame = _xmlGamesDatabase.DocumentElement.AppendChild(_xmlGamesDatabase.CreateElement("Game"));
                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameBaseId")).Value = currentGame.Id.ToString();
                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameHash")).Value = currentGame.DisplayName;
                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameName")).Value = currentGame.Name;
                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GamePath")).Value = dirLocation.FullName;
                _xmlGamesDatabase.Save(_dbFilePath);
            }

            List<string> executablesGame = new List<string>();
            GetExecutables(idgame, dirLocation, ref executablesGame);

            // A folder with no collected executables, cached or scanned, yields no entry.
            if (executablesGame.Count == 0)
            {
                currentGame = null;
                return false;
            }

            // The cached executable list is rewritten on every call, even when it was just read
            // from the cache.
            UpdateCachedExecutables(idgame, executablesGame);

            currentGame.IconPaths = executablesGame;

            return true;
        }

        currentGame = null;
        return false;
    }

    private bool ParseFromRegistry(RegistryKey rkey, out ApplicationEntry currentGame)
    {
        try
        {
            int gameBaseId;
            // rkey.Name is the full key path, and GetFileNameWithoutExtension takes the text after
            // its last backslash, which is the numeric subkey name.
            if (Int32.TryParse(Path.GetFileNameWithoutExtension(rkey.Name), out gameBaseId))
            {
                if (gameBaseId != 0)
                {
                    XmlNode xnode = _xmlGamesDatabase.SelectSingleNode(string.Format("/Games/Game[@GameBaseId='{0}']", gameBaseId));

                    // Without a cache node, the game is resolved through the catalog and folder
                    // searches. With a node, its stored path is used and only executables are
                    // gathered.
                    if (xnode == null)
                    {
                        try
                        {
                            if (ProgressHandler != null)
                            {
                                _gameeventargs.GameStatus = string.Format("{0} '{1}'", _translator["DetectingGame-FromRegistry"], gameBaseId);
                                ProgressHandler(this, _gameeventargs);
                            }
                        }
                        catch (Exception)
                        {

                        }

                        if (_cancelEvent.WaitOne(0, false))
                        {
                            currentGame = null;
                            return false;
                        }

                        // A game missing from the catalog falls through to return false without
                        // writing to the cache, so it is tried again on the next run.
                        if (LoadFromCatalog(gameBaseId, out currentGame))
                        {
                            try
                            {
                                if (ProgressHandler != null)
                                {
                                    _gameeventargs.GameName = currentGame.Name;
                                    ProgressHandler(this, _gameeventargs);
                                }
                            }
                            catch
                            {

                            }

                            string installFolder = currentGame.InstallFolder;

                            DirectoryInfo dirinfo_games = new DirectoryInfo(Path.Combine(_basePath, "Shared"));

                            // Variants are tried in this order: install folder plus '_Alt',
                            // install folder, then the hyphen splits of the catalog name from
                            // GetSubgamesList.
                            List<string> subGames = GetSubgamesList(StripParenthesisedDigits(currentGame.Name));

                            subGames.Insert(0, StripParenthesisedDigits(installFolder));
                            subGames.Insert(0, subGames[0] + "_Alt");

                            string[] possiblesubgames = subGames.ToArray();

                            DirectoryInfo dirLocation;
                            // First tries a direct child of Shared named after a variant, then
                            // searches the whole Shared tree depth-first.
                            bool folderFound = LookForCleanFolderName(dirinfo_games, possiblesubgames, out dirLocation, true);
                            if (!folderFound)
                            {
                                folderFound = LookForCleanFolderName(dirinfo_games, possiblesubgames, out dirLocation, false);
                            }
                            if (folderFound)
                            {
                                // The node is appended without a lookup because xnode was null
                                // above, so the id has no node yet.
                                XmlNode xgame = _xmlGamesDatabase.DocumentElement.AppendChild(_xmlGamesDatabase.CreateElement("Game"));
                                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameBaseId")).Value = currentGame.Id.ToString();
                                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameHash")).Value = currentGame.DisplayName;
                                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameName")).Value = currentGame.Name;
                                xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GamePath")).Value = dirLocation.FullName;
                                _xmlGamesDatabase.Save(_dbFilePath);

                                List<string> executablesGame = new List<string>();
                                GetExecutables(gameBaseId, dirLocation, ref executablesGame);

                                // The node just written stays even when no executables are found,
                                // so the next run takes the cached branch and scans its stored
                                // path again.
                                if (executablesGame.Count == 0)
                                {
                                    currentGame = null;
                                    return false;
                                }

                                UpdateCachedExecutables(gameBaseId, executablesGame);

                                currentGame.IconPaths = executablesGame;

                                return true;
                            }
                            // When nothing under Shared matches, folders elsewhere under the base
                            // path are searched with the same variants.
                            if (TryFindInBaseFolder(ref currentGame, subGames.ToArray()))
                                return true;

                            // An unresolved game is cached with empty fields, so later runs skip
                            // it until a forced rescan or a new cache file clears it.
                            AddEmptyCacheEntry(gameBaseId);
                            currentGame = null;
                            return false;
                        }
                    }
                    else
                    {
                        string strName = xnode.Attributes["GameName"].Value;
                        // A cached node with an empty name marks a game that failed to resolve
                        // before, so no search is made.
                        if (string.IsNullOrEmpty(strName))
                        {
                            currentGame = null;
                            return false;
                        }

                        currentGame = new ApplicationEntry();
                        currentGame.Id = Convert.ToInt32(xnode.Attributes["GameBaseId"].Value);
                        currentGame.Name = xnode.Attributes["GameName"].Value;
                        currentGame.DisplayName = xnode.Attributes["GameHash"].Value;

                        DirectoryInfo dirGame = new DirectoryInfo(xnode.Attributes["GamePath"].Value);

                        List<string> executablesGame = new List<string>();
                        // GetExecutables reads the cached executables first, so the stored folder
                        // is listed only when the cache has none or a rescan is forced.
                        GetExecutables(gameBaseId, dirGame, ref executablesGame);

                        if (executablesGame.Count == 0)
                        {
                            currentGame = null;
                            return false;
                        }

                        currentGame.IconPaths = executablesGame;

                        UpdateCachedExecutables(gameBaseId, executablesGame);

                        return true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, such as listing a stored folder that no longer exists, is shown in a
            // message box, and the game is skipped.
            MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "GameInstallsParser2");
        }

        currentGame = null;
        return false;
    }

    /// <summary>
    /// Splits a name at hyphens and joins the pieces into candidate folder names. The regex also
    /// yields an empty final part, so 'A-B-C' has the parts 'A', '-B', '-C' and ''. The result is
    /// 'A-B-C', 'A-B-C', 'A-B', 'C', 'B-C'.
    /// </summary>
    private List<string> GetSubgamesList(string basename)
    {
        List<string> subgamesList = new List<string>();

        try
        {
            Regex reggamenames = new Regex(@"(\-+)?[^\-]*");
            List<string> parts = new List<string>();
            foreach (Match m in reggamenames.Matches(basename))
            {
                parts.Add(m.Groups[0].Value);
            }
            if (parts.Count < 2)
            {
                // Reached only for an empty name, which yields a single empty match.
                return new List<string>(new string[] { basename });
            }
            else if (parts.Count == 2)
            {
                // A name without hyphens gives two parts, the name and the trailing empty one, so
                // both formats add the same name twice.
                subgamesList.Add(
                    string.Format("{0}{1}", parts[0], parts[1]));
                subgamesList.Add(
                    string.Format("{1}{0}", parts[0], parts[1]));
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // Builds joined prefixes of decreasing length, then suffixes; the segments keep
                // their own hyphens, and a suffix's leading one is trimmed.
                for (int i = parts.Count - 1; i > 0; i--)
                {
                    sb.Length = 0;
                    for (int j = 0; j <= i; j++)
                    {
                        sb.Insert(0, parts[i - j]);
                    }
                    subgamesList.Add(sb.ToString().Trim());
                }
                sb.Length = 0;
                for (int i = 1; i < parts.Count - 1; i++)
                {
                    sb.Length = 0;
                    for (int j = 0; j <= i; j++)
                    {
                        sb.Insert(0, parts[parts.Count - j - 1]);
                    }
                    subgamesList.Add(sb.ToString().Trim('-'));
                }
            }
        }
        catch
        {
            subgamesList.Add(basename);
        }

        return subgamesList;
    }

    /// <summary>
    /// With topLevelOnly, only names directly under basedir are tried; otherwise the whole tree is
    /// searched depth-first.
    /// </summary>
    private bool LookForCleanFolderName(
        DirectoryInfo basedir, string[] possiblesubgames, out DirectoryInfo found, bool topLevelOnly)
    {
        bool rel = false;

        if (topLevelOnly)
        {
            foreach (string subgamename in possiblesubgames)
            {
                if (subgamename != "GTA-V_Alt")
                {
                    // The variant is passed as a search pattern, so '*' or '?' in it acts as a
                    // wildcard; one fixed variant name is never tried.
                    DirectoryInfo[] matches = basedir.GetDirectories(subgamename);
                    if (matches.Length > 0 && matches[0].Exists)
                    {
                        found = matches[0];
                        return true;
                    }
                }
            }
        }
        else
        {
            foreach (DirectoryInfo sgame in basedir.GetDirectories())
            {
                foreach (string subgamename in possiblesubgames)
                {
                    if (string.Compare(sgame.Name, subgamename, true) == 0 && subgamename != "GTA-V_Alt")
                    {
                        found = sgame;
                        return true;
                    }
                }
                // Each subfolder's own tree is searched before the next sibling is compared.
                rel = LookForCleanFolderName(sgame, possiblesubgames, out found, false);
                if (rel)
                    return true;
            }
        }
        found = null;
        return rel;
    }

    private string XmlGamesListName(string entryname)
    {
        if (_dictGameEquivalences.ContainsKey(entryname))
        {
            return _dictGameEquivalences[entryname];
        }

        return entryname;
    }

    /// <summary>
    /// Searches the tree under the base path depth-first and skips every folder named Shared at any
    /// level. The first folder whose name equals a variant, ignoring case, is written to the cache,
    /// and its executables are collected.
    /// </summary>
    private bool TryFindInBaseFolder(ref ApplicationEntry gi, string[] possiblesubgames)
    {
        DirectoryInfo dirinfo_games = new DirectoryInfo(_basePath);
        return TryFindInBaseFolder(dirinfo_games, ref gi, possiblesubgames);
    }
    private bool TryFindInBaseFolder(DirectoryInfo dirinfo_games, ref ApplicationEntry gi, string[] possiblesubgames)
    {
        foreach (DirectoryInfo di in dirinfo_games.GetDirectories())
        {
            if (string.Compare(di.Name, "Shared", true) != 0)
            {
                bool bfound = false;
                foreach (string subgamename in possiblesubgames)
                {
                    if (string.Compare(di.Name, subgamename, true) == 0)
                    {
                        bfound = true;
                        break;
                    }
                }
                if (bfound)
                {
                    // The node is written before executables are checked. When none are found, the
                    // caller's AddEmptyCacheEntry then finds this node and adds nothing.
                    XmlNode xgame = _xmlGamesDatabase.DocumentElement.AppendChild(_xmlGamesDatabase.CreateElement("Game"));
                    xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameBaseId")).Value = gi.Id.ToString();
                    xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameHash")).Value = gi.DisplayName;
                    xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GameName")).Value = gi.Name;
                    xgame.Attributes.Append(_xmlGamesDatabase.CreateAttribute("GamePath")).Value = di.FullName;
                    _xmlGamesDatabase.Save(_dbFilePath);

                    List<string> executablesGame = new List<string>();
                    GetExecutables(gi.Id, di, ref executablesGame);
                    if (executablesGame.Count > 0)
                    {
                        gi.IconPaths = executablesGame;
                        UpdateCachedExecutables(gi.Id, executablesGame);
                        return true;
                    }
                    // A match without executables stops the search of its siblings, but a caller
                    // higher in the tree goes on with its own next sibling.
                    return false;
                }
                else
                {
                    if (TryFindInBaseFolder(di, ref gi, possiblesubgames))
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Cached executables are used unless a rescan is forced. Otherwise the folder and every
    /// subfolder are walked, and the full path of each .exe whose name IsSkipped does not reject is
    /// appended.
    /// </summary>
    private void GetExecutables(int gameBaseId, DirectoryInfo di, ref List<string> executables)
    {
        if (!_forceRescan)
        {
            XmlNode xnode = _xmlGamesDatabase.SelectSingleNode(
                string.Format("/Games/Game[@GameBaseId='{0}']", gameBaseId));
            // A node without Executable children falls through to a folder scan.
            if (xnode != null && xnode.ChildNodes != null && xnode.ChildNodes.Count > 0)
            {
                foreach (XmlNode xexec in xnode.ChildNodes)
                {
                    executables.Add(xexec.InnerText);
                }
                return;
            }
        }

        foreach (FileInfo fi in di.GetFiles("*.exe"))
        {
            if (!IsSkipped(fi.Name))
            {
                executables.Add(fi.FullName);
            }
        }

        foreach (DirectoryInfo dii in di.GetDirectories())
        {
            GetExecutables(gameBaseId, dii, ref executables);
        }
    }

    /// <summary>
    /// Tests prefixes, not whole names: a prefix 'abc' would skip 'ABCdef.exe'.
    /// </summary>
    private bool IsSkipped(string name)
    {
        foreach (string pattern in _skippedPrefixes)
        {
            if (name.StartsWith(pattern, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    private int GetGameId(DirectoryInfo di_location)
    {
        string filepath = Path.Combine(di_location.FullName, "gameid.ini");

        // When gameid.ini exists, it decides the id on its own. An empty file gives 0, and an
        // unreadable or non-numeric first line returns 0 without trying .cat files.
        if (File.Exists(filepath))
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filepath, Encoding.Default);
                return Convert.ToInt32(sr.ReadLine());
            }
            catch
            {
                return 0;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        // .cat files are tried in listing order. Text before the first 'Catalog:' is cut off, and
        // the first 'product id: <digits>' after it gives the id; 'Catalog:\nProduct ID : 4242'
        // gives 4242. A file without a match fails the conversion and is passed over.
        foreach (FileInfo file in di_location.GetFiles("*.cat"))
        {
            StreamReader sfile = null;
            try
            {
                sfile = file.OpenText();
                Regex regFind = new Regex(@"product id\s*:\s?(?'id'[0-9]+)", RegexOptions.IgnoreCase);
                string contents = sfile.ReadToEnd().Replace("\r", "");
                int catalogIndex = contents.IndexOf("Catalog:", 0, StringComparison.InvariantCultureIgnoreCase);
                if (catalogIndex != -1)
                {
                    contents = contents.Substring(catalogIndex);
                    Match mchFind = regFind.Match(contents);
                    if (mchFind.Groups != null && mchFind.Groups.Count > 0)
                    {
                        return Convert.ToInt32(mchFind.Groups["id"].Value);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (sfile != null)
                    sfile.Close();
            }
        }

        return 0;
    } // GetGameId

    /// <summary>
    /// Example: 'half-life' splits into 'half' and '-life' and comes out as 'Half -life', with the
    /// space added between parts.
    /// </summary>
    private string FormatFolderName(string foldername)
    {
        StringBuilder sb = new StringBuilder();
        Regex reggamenames = new Regex(@"(\-+)?[^\-]*");
        foreach (Match m in reggamenames.Matches(foldername))
        {
            string part = m.Groups[0].Value;
            // The regex also matches an empty string at the end, which is skipped.
            if (part.Length == 0)
                continue;
            // Each match begins with a hyphen when one is present, so only the hyphen is
            // uppercased and the following letter is lowered.
            string first = part.Substring(0, 1).ToUpper();
            string rest = part.Substring(1).ToLower();
            sb.AppendFormat("{0}{1} ", first, rest);
        }
        // Removes the space after the last part. When no part was appended, which happens for an
        // empty name, the name is returned as it was.
        if (sb.Length > 0)
        {
            sb.Length -= 1;
        }
        else
        {
            sb.Append(foldername);
        }
        return sb.ToString();
    }
}
