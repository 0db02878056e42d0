using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TabControls;

using Aspose.Email.Storage.Pst;
using System.Threading;
using Aspose.Email.Mapi;
using System.Linq;
using LoadingIndicator.WinForms;
using vsoftware_comman_api;
using Microsoft.Exchange.WebServices.Data;
using System.Data.SQLite;
using Folder = Microsoft.Exchange.WebServices.Data.Folder;

namespace AldaNo.Upload
{
    /// <summary>
    /// Three-tab wizard whose visible page follows the step field: 0 chooses the source file, 1
    /// shows the folder tree, 2 shows upload progress. sqlite_snap_conn lives as long as the form,
    /// while sqlite_conn is opened per source file and closed again by LoadData and
    /// buttonFinish_Click.
    /// </summary>
    public class UploadOSTFile : Form
    {
        /// <summary>
        /// Set by ReadOSTORPSTFile when reading the source fails; buttonMigrate_Click shows it once
        /// the progress dialog closes and clears it, and a non-empty value keeps the wizard on step
        /// one.
        /// </summary>
        private string errormessage = "";
        /// <summary>
        /// Every folder below the source root in pre-order, each parent before its children; the
        /// root itself is never added. PopulateTreeView gives each entry its treeNode, and LoadData
        /// uploads the entries whose node is ticked.
        /// </summary>
        private List<pstFolder> pstFolderList = new List<pstFolder>();
        private LoadingProgress alert;
        /// <summary>
        /// Tree nodes created by AppendTreePath while the upload runs.
        /// </summary>
        private List<TreeNode> ListTreeNode = new List<TreeNode>();
        /// <summary>
        /// Top node of treeView1, keyed and labelled with the source path; PopulateTreeView and
        /// AppendTreePath build below it.
        /// </summary>
        private TreeNode RootNode;
        /// <summary>
        /// Database for the current source file, named after its file name; ReadOSTORPSTFile opens
        /// it, and it holds FolderTable and MessageTable, the per-item upload log.
        /// </summary>
        public SQLiteConnection sqlite_conn;
        /// <summary>
        /// snap.db, opened on load and closed in Dispose; it remembers each source file (FileInfo),
        /// the tick state of its folders (FolderInfo) and login rows (LoginInfo) across runs.
        /// </summary>
        public SQLiteConnection sqlite_snap_conn;
        /// <summary>
        /// Any value other than "Full" makes UploadItems stop after 30 entries per folder, with
        /// skipped entries counted too.
        /// </summary>
        public string SoftwareAs { get; set; }
        public List<string> comboFolderList { get; set; }
        public string box_title { get; set; }
        public Product pd { get; set; }
        public string SourceOSTPath { get; set; }
        /// <summary>
        /// Application-data subfolder holding snap.db, the per-file databases and the HTML reports;
        /// set in UploadOSTFile_Load.
        /// </summary>
        private string rootFolderPath = "";
        /// <summary>
        /// SERVICEID of the source's FileInfo row; it keys the FolderInfo rows and names the report
        /// file, for example 7.html for SERVICEID 7.
        /// </summary>
        private string ServiceID = "";
        /// <summary>
        /// Source path in replacePath form, which is the form in which FileInfo.FilePath is stored
        /// and looked up.
        /// </summary>
        string strpath = "";
        string filename = "";
        string rootFolder = "Inbox";
        /// <summary>
        /// File name of the source, such as mail.pst; the per-file database is that name plus .db,
        /// and the same value fills MessageTable's FileName column.
        /// </summary>
        string dbname = "";
        public List<clsFolderList> FolderList { get; set; }
        public List<sourceFileList> sourceFileListData { get; set; }
        private PersonalStorage personalStorage;
        public ExchangeService exservices { get; set; }
        private Folder ContactCurrentFolder;
        private Folder CalendarCurrentFolder;
        private Folder TaskCurrentFolder;
        private Folder NotesCurrentFolder;
        /// <summary>
        /// Server folder chosen by LoadData for the source folder being uploaded;
        /// ImportOffice365Server saves each item into it and does nothing while it is null.
        /// </summary>
        private Folder CurrentFolder;
        /// <summary>
        /// Number of items gathered by GetMessageList; CleanServerFolderItems counts it down as it
        /// deletes, so the status line shows how many remain.
        /// </summary>
        int message_counter = 0;
        public AccessParameters _access_paramiter { get; set; }
        public Office365LoginInterface _office365_interface { get; set; }
        public clsFolderList currentFolderInfo { get; set; }
        /// <summary>
        /// buttonUpload_Click starts an upload only while this is true.
        /// </summary>
        public bool source_connecting_thread { get; set; }
        /// <summary>
        /// When set, well-known folders are addressed in this mailbox; when empty, they are bound
        /// for the account that exservices signs in as.
        /// </summary>
        public string currentmailbox { get; set; }
        /// <summary>
        /// Outcome handed from the Import methods back to UploadItems: reset to empty before each
        /// item, then set to Success or Fail. UploadItems counts anything but Success as a failure,
        /// including the empty value left when no import method ran.
        /// </summary>
        private string _importMail_Status = "";
        /// <summary>
        /// Server items collected page by page by GetMessageList for CleanServerFolderItems to
        /// delete.
        /// </summary>
        private List<Item> _messgeListItems = new List<Item>();
        private bool create_subfolder = false;
        /// <summary>
        /// Running totals shown by AddListMessage; nothing in this class resets them, so they add
        /// up over all folders of a run and over later runs in the same form.
        /// </summary>
        private long FailItemsCount;
        private long SuccessItemsCount;
        /// <summary>
        /// Index of the wizard tab to show, 0 to 2; each change is applied by calling
        /// dotNetBarTabControl1_SelectedIndexChanged.
        /// </summary>
        private int step = 0;
        /// <summary>
        /// Cleared at the start of each UploadItems call and checked before each message.
        /// </summary>
        private bool skipfolder;
        private string foldername;
        private PersonalStorage pst;
        private Aspose.Email.Clients.Imap.ImapFolderInfoCollection folderInfoColl;
        public UploadOSTFile()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Appends the backslash-separated parts of AppendPath one at a time and drops empty parts,
        /// so a leading or doubled backslash is not taken as a rooted path, which would make
        /// Path.Combine discard sourcePath. Example: C:\data with \a\\b gives C:\data\a\b.
        /// </summary>
        private string PathCombine(string sourcePath, string AppendPath)
        {
            string FinalPath = sourcePath;
            string[] SplitFullPath = AppendPath.Split('\\');
            foreach (var path in SplitFullPath)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    FinalPath = Path.Combine(FinalPath, path);
                }
            }
            return FinalPath;
        }
        /// <summary>
        /// The folder must exist before snapdatabaseconnection opens snap.db inside it, and the
        /// three tables must exist before LoadSnapList reads FileInfo.
        /// </summary>
        private void UploadOSTFile_Load(object sender, EventArgs e)
        {
            {
                rootFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                //combine the base folder with your specific folder....
                rootFolderPath = PathCombine(rootFolderPath, "talrorel");

                //check if folder exists and if not, create it....
                if (!Directory.Exists(rootFolderPath))
                {
                    Directory.CreateDirectory(rootFolderPath);
                }
                snapdatabaseconnection();
                createTableIfNotExist(sqlite_snap_conn, "FileInfo");
                createTableIfNotExist(sqlite_snap_conn, "FolderInfo");
                createTableIfNotExist(sqlite_snap_conn, "LoginInfo");
                LoadSnapList(sqlite_snap_conn);
                // The reuse checkbox is enabled only when a file was remembered. The first row is
                // selected so that buttonMigrate_Click has a selection to read if the user ticks
                // the box and goes on at once.
                if (listView2.Items.Count > 0)
                {
                    checkBoxLoadSnap.Enabled = true;
                    listView2.Items[0].Selected = true;
                }
                // LoadData adds the server folders it uses to FolderList.
                if (sourceFileListData != null && sourceFileListData.Count() > 0)
                    FolderList = sourceFileListData[0].FolderList;
            }
        }

        /// <summary>
        /// Adds a folder entry unless FolderList already holds one with the same folderInfo,
        /// compared with ==; a null argument is ignored and any exception is swallowed.
        /// </summary>
        private void append_imap_folder(clsFolderList _folder_append)
        {
            bool is_containe = false;
            try
            {
                if (_folder_append != null)
                {
                    foreach (var _col_folder in FolderList)
                    {
                        if (_col_folder != null)
                        {
                            if (_col_folder.folderInfo == _folder_append.folderInfo)
                            {
                                is_containe = true;
                                break;
                            }
                        }
                    }
                    if (!is_containe)
                        FolderList.Add(_folder_append);
                }
            }
            catch { }
        }
        /// <summary>
        /// Only records the chosen path; the file is opened when Next is pressed in
        /// buttonMigrate_Click, which reads the path from textBoxSource.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Outlook OST/PST File |*.pst;*.ost;";
            openFileDialog.Title = "Please select an Outlook PST File";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                SourceOSTPath = openFileDialog.FileName;
                textBoxSource.Text = SourceOSTPath;
            }
        }
        /// <summary>
        /// Linear search of pstFolderList by hex entry id, the form stored in
        /// FolderInfo.FolderEnteryID; returns the first match, or null, which SnapLoadFolderInfo
        /// uses to skip folders that are no longer in the file.
        /// </summary>
        private pstFolder GetFolderInfo(string FolderEntryID)
        {
            pstFolder fol = null;
            foreach (var f in pstFolderList)
            {
                if (f.FolderEntryId == FolderEntryID)
                {
                    fol = f;
                    break;
                }
            }
            return fol;
        }
        /// <summary>
        /// Walks the folder tree depth first and appends each subfolder before its own children.
        /// Each entry is ticked by default and carries its entry id in hex, so it can be matched
        /// against snap.db and turned back into bytes by HexStringToByteArray. The folder passed in
        /// is not added itself.
        /// </summary>
        public void GetFolderList(FolderInfo folder)
        {
            //  Define the collection to hold containers...
            foreach (var subFolder in folder.GetSubFolders())
            {
                //Add to collection
                pstFolder p = new pstFolder();
                p.folderInfo = subFolder;
                p.Itemchecked = true;
                p.FolderEntryId = ByteArrayToHexString(subFolder.EntryId);
                pstFolderList.Add(p);
                // Recursive call
                if (subFolder.HasSubFolders)
                {
                    GetFolderList(subFolder);
                }
            }
        }

        /// <summary>
        /// Two upper-case hex digits per byte, high nibble first. Byte 0xA7 gives B &gt;&gt; 4 =
        /// 10, so A, and B &amp; 0xF = 7, so 7, making "A7". An empty array gives an empty string.
        /// </summary>
        public static string ByteArrayToHexString(byte[] Bytes)
        {
            StringBuilder Result = new StringBuilder(Bytes.Length * 2);
            const string HexAlphabet = "0123456789ABCDEF";

            foreach (byte B in Bytes)
            {
                Result.Append(HexAlphabet[B >> 4]);
                Result.Append(HexAlphabet[B & 0xF]);
            }
            return Result.ToString();
        }
        /// <summary>
        /// Reverses ByteArrayToHexString for an even-length string of hex digits in either case:
        /// each character pair becomes one byte, with the first character's HexValue entry as the
        /// high nibble and the second's as the low one; each index is the character's distance from
        /// '0' after upper-casing.
        /// </summary>
        public static byte[] HexStringToByteArray(string Hex)
        {
            byte[] Bytes = new byte[Hex.Length / 2];
            int[] HexValue = new int[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F};
            int x = 0, i = 0;
            for (i = 0; i < Hex.Length; i += 2)
            {
                Bytes[x] = (byte)(HexValue[Char.ToUpper(Hex[i + 0]) - '0'] << 4 | HexValue[Char.ToUpper(Hex[i + 1]) - '0']);
                ++x;
            }
            return Bytes;
        }

        /// <summary>
        /// Runs the query, loads every row into a DataTable and returns the row count; a null
        /// connection or a failing query gives 0. Callers use it as an existence test, so 0 means
        /// no row.
        /// </summary>
        private int sqlRecordCount(SQLiteConnection conn, string sqlquery)
        {
            int RecordCount = 0;
            try
            {
                if (conn != null)
                {
                    DataTable dt = new DataTable();
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sqlquery;
                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                    dt.Load(sqlite_datareader);
                    if (dt.Rows.Count > 0)
                    {
                        RecordCount = dt.Rows.Count;
                        dt.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                return RecordCount;
            }
            return RecordCount;
        }

        /// <summary>
        /// True when MessageTable has any row for the entry id, whatever its status;
        /// InsertMessageTable uses it to choose between insert and update. A null connection or a
        /// query error gives false.
        /// </summary>
        private bool CheckItemsUploadedUpdate(SQLiteConnection conn, string MessageEntryId)
        {
            bool ItemUploadedAlready = false;
            try
            {
                if (conn != null)
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable where MessageEntryId='" + MessageEntryId + "'";
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                        ItemUploadedAlready = true;
                    else
                        ItemUploadedAlready = false;
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                return ItemUploadedAlready;
            }
            return ItemUploadedAlready;
        }
        /// <summary>
        /// True only when rows exist for the entry id and none has a status other than Success. An
        /// id with only Success rows gives true, an id with a Fail row gives false, and an unknown
        /// id gives false through CheckItemsUploadedUpdate. An error also gives false, so
        /// UploadItems then uploads the item again.
        /// </summary>
        private bool CheckItemsUploaded(SQLiteConnection conn, string MessageEntryId)
        {
            bool ItemUploadedAlready = false;
            try
            {
                if (conn != null)
                {
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable where MessageEntryId='" + MessageEntryId + "' AND Status !='Success'";
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    if (!dr.HasRows)
                    {
                        if (CheckItemsUploadedUpdate(conn, MessageEntryId))
                            ItemUploadedAlready = true;
                        else
                            ItemUploadedAlready = false;
                    }
                    else
                        ItemUploadedAlready = false;
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                return ItemUploadedAlready;
            }
            return ItemUploadedAlready;
        }


        /// <summary>
        /// Opens snap.db in rootFolderPath; an error is only shown in a message box, and
        /// UploadOSTFile_Load carries on with that connection.
        /// </summary>
        private void snapdatabaseconnection()
        {
            try
            {
                string dbPath = Path.Combine(rootFolderPath, "snap.db");
                sqlite_snap_conn = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;New=false;Compress=True;");
                sqlite_snap_conn.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The previous per-file connection is closed before the field is replaced, so switching
        /// source files does not leave it open. For a dbname of mail.pst the file is mail.pst.db.
        /// </summary>
        private void opendatabaseconnection(string dbname)
        {
            try
            {
                string dbPath = Path.Combine(rootFolderPath, dbname + ".db");
                closedatabaseconnection();
                sqlite_conn = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;New=false;Compress=True;");
                sqlite_conn.Open();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs a statement that returns no rows; SQLite errors are shown in a message box, and
        /// other exceptions reach the caller.
        /// </summary>
        private void ExecuteQuery(SQLiteConnection conn, string sql)
        {
            try
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch (SQLiteException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        private void closedatabaseconnection()
        {
            if (sqlite_conn != null)
                sqlite_conn.Close();
        }
        private void closedatabasesnap()
        {
            if (sqlite_snap_conn != null)
                sqlite_snap_conn.Close();
        }

        /// <summary>
        /// Fills listView2 from FileInfo and reads the columns by position: 0 is SERVICEID, 1 the
        /// stored path, 2 the file name, matching the CREATE TABLE in createTableIfNotExist. A row
        /// that fails is skipped, and any other error leaves the list as far as it got.
        /// </summary>
        public void LoadSnapList(SQLiteConnection conn)
        {
            try
            {
                DataTable dt = new DataTable();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM FileInfo";
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                if (sqlite_datareader.HasRows)
                {
                    dt.Load(sqlite_datareader);
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow r in dt.Rows)
                        {
                            try
                            {
                                ListViewItem item1 = new ListViewItem(r.ItemArray[0].ToString()); //SID
                                var sourcepath = r.ItemArray[1].ToString();
                                // Paths are stored in replacePath form, so "||" becomes a
                                // backslash again for display and for File.Exists in
                                // buttonMigrate_Click.
                                sourcepath = sourcepath.Replace("||", @"\");
                                item1.SubItems.Add(sourcepath); //SOURCE PST/OST
                                item1.SubItems.Add(r.ItemArray[2].ToString()); //FILE NAME
                                listView2.Items.Add(item1);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Looks the name up in sqlite_master and, if it is absent, creates the table with the
        /// schema written below for that name; a name not listed creates nothing. Errors are
        /// swallowed, so a failed creation shows up only later as failing queries.
        /// </summary>
        public void createTableIfNotExist(SQLiteConnection conn, string tablename)
        {
            try
            {
                SQLiteCommand createCommand = conn.CreateCommand();
                createCommand.CommandText = "SELECT name FROM sqlite_master WHERE name='" + tablename + "'";
                if (createCommand.ExecuteScalar() == null)
                {
                    if (tablename == "FolderTable")
                    {
                        createCommand.CommandText = "CREATE TABLE FolderTable (FolderPath VARCHAR(500),ImapFolderCreateStatus VARCHAR(20))";
                        createCommand.ExecuteNonQuery();
                    }
                    if (tablename == "FileInfo")
                    {
                        // SERVICEID is assigned by SQLite on insert, which is why InsertFileInfo
                        // supplies only the path and the name and getServiceID reads the id back.
                        createCommand.CommandText = "CREATE TABLE FileInfo (SERVICEID	INTEGER,FilePath VARCHAR(500),FileName VARCHAR(200),Status VARCHAR(200),PRIMARY KEY(SERVICEID AUTOINCREMENT));";
                        createCommand.ExecuteNonQuery();
                    }
                    if (tablename == "FolderInfo")
                    {
                        // SERVICEID is text here, so queries compare it with the ServiceID string.
                        createCommand.CommandText = "CREATE TABLE FolderInfo(SERVICEID VARCHAR(500),FolderPath VARCHAR(500),FolderEnteryID VARCHAR(200),CheckedStatus VARCHAR(200))";
                        createCommand.ExecuteNonQuery();
                    }
                    if (tablename == "LoginInfo")
                    {
                        createCommand.CommandText = "CREATE TABLE LoginInfo(SERVICEID VARCHAR(500),imap_address VARCHAR(150),username VARCHAR(200),password VARCHAR(200),port VARCHAR(200),smd_security VARCHAR(200))";
                        createCommand.ExecuteNonQuery();
                    }
                    else if (tablename == "MessageTable")
                    {
                        // MessageEntryId holds the hex entry id from ByteArrayToHexString and
                        // serves as the item key for CheckItemsUploaded and InsertMessageTable;
                        // FolderEntryId lets LoadData delete the rows of one folder.
                        createCommand.CommandText = "CREATE TABLE MessageTable (SNo INTEGER,FileName VARCHAR(200),ItemNo VARCHAR(100),Subject VARCHAR(100),FolderPath VARCHAR(500),Status VARCHAR(20),MessageEntryId VARCHAR(250),FolderEntryId VARCHAR(250),PRIMARY KEY(SNo AUTOINCREMENT))";
                        createCommand.ExecuteNonQuery();
                    }

                }
            }
            catch { }
        }
        /// <summary>
        /// Backslashes become || and apostrophes become spaces, so the value can sit inside a
        /// quoted SQL literal. LoadSnapList and GenrateReport turn the || back, but the apostrophe
        /// change is not reversed. Example: C:\Mail\it's.pst becomes C:||Mail||it s.pst. Null or
        /// empty input is returned unchanged.
        /// </summary>
        public string replacePath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                path = path.Replace(@"\", "||");
                path = path.Replace("'", " ");
            }
            return path;
        }
        /// <summary>
        /// Adds one row per call, so uploading the same folder in two runs leaves two rows.
        /// </summary>
        public void InsertFolderTable(string folderPath, string Status)
        {
            SQLiteCommand insertCommand = sqlite_conn.CreateCommand();
            insertCommand.CommandText = "Insert into FolderTable (FolderPath,ImapFolderCreateStatus) Values('" + folderPath + "','" + Status + "')";
            insertCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Upsert keyed by MessageEntryId. A new id gets a full row; a known id has only Subject
        /// and Status replaced, so ItemNo, FileName and FolderPath keep their first values and a
        /// later Success overwrites an earlier Fail. Null arguments are stored as empty strings,
        /// and database errors are swallowed.
        /// </summary>
        public void InsertMessageTable(string FileName, string ItemNo, string Subject, string folderPath, string Status, string MessageEntryId, string FolderEntryId)
        {
            if (!CheckItemsUploadedUpdate(sqlite_conn, MessageEntryId))
            {
                try
                {
                    Subject = replacePath(Subject);
                    SQLiteCommand insertCommand = sqlite_conn.CreateCommand();
                    insertCommand.CommandText = "Insert into MessageTable(FileName,ItemNo,Subject,FolderPath,Status,MessageEntryId,FolderEntryId) Values(@FileName,@ItemNo,@Subject,@FolderPath,@Status,@MessageEntryId,@FolderEntryId)";
                    insertCommand.Parameters.AddWithValue("@FileName", FileName ?? "");
                    insertCommand.Parameters.AddWithValue("@ItemNo", ItemNo ?? "");
                    insertCommand.Parameters.AddWithValue("@Subject", Subject ?? "");
                    insertCommand.Parameters.AddWithValue("@FolderPath", folderPath ?? "");
                    insertCommand.Parameters.AddWithValue("@Status", Status ?? "");
                    insertCommand.Parameters.AddWithValue("@MessageEntryId", MessageEntryId ?? "");
                    insertCommand.Parameters.AddWithValue("@FolderEntryId", FolderEntryId ?? "");
                    insertCommand.ExecuteNonQuery();
                }
                catch { }
            }
            else
            {
                try
                {
                    SQLiteCommand UpdateCommand = sqlite_conn.CreateCommand();
                    UpdateCommand.CommandText = "Update MessageTable Set Subject=@Subject,Status=@Status where MessageEntryId=@MessageEntryId";
                    UpdateCommand.Parameters.AddWithValue("@Subject", Subject ?? "");
                    UpdateCommand.Parameters.AddWithValue("@Status", Status ?? "");
                    UpdateCommand.Parameters.AddWithValue("@MessageEntryId", MessageEntryId ?? "");
                    UpdateCommand.ExecuteNonQuery();
                }
                catch { }
            }
        }
        /// <summary>
        /// InvokeRequired on any control of this form tells whether the caller is off the UI
        /// thread, because all the controls share the form's thread; Invoke then runs the update
        /// synchronously.
        /// </summary>
        public void printMessageLabel(string message)
        {
            if (this.buttonUpload.InvokeRequired)
                this.buttonUpload.Invoke(new MethodInvoker(() => { try { labelStatus.Text = message; labelStatus.Refresh(); } catch { } }));
            else
            {
                labelStatus.Text = message;
                labelStatus.Refresh();
            }
        }
        /// <summary>
        /// Adds one log row and refreshes the counters and the progress bar. i is both the row
        /// label and the bar value, so it must parse as an int within the bar's range; otherwise
        /// the row is still added and the exception is swallowed. A row added while the list holds
        /// an even number of rows is drawn green.
        /// </summary>
        private void AddListMessage(string i, string message, string status)
        {
            if (this.listView1.InvokeRequired)
                this.listView1.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        ListViewItem lvi_agrs = new ListViewItem(i, 0);
                        lvi_agrs.SubItems.Add(message.Replace("\r", "").Replace("\n", ""));
                        lvi_agrs.SubItems.Add(status);
                        if (listView1.Items.Count % 2 == 0)
                        {
                            lvi_agrs.Font = new Font(lvi_agrs.Font, lvi_agrs.Font.Style | FontStyle.Regular);
                            lvi_agrs.ForeColor = Color.Green;
                        }
                        listView1.Items.Add(lvi_agrs);
                        listView1.EnsureVisible(listView1.Items.Count - 1);
                        listView1.Invalidate();
                        listView1.Update();
                        labelSuccess.Text = SuccessItemsCount.ToString();
                        labelFail.Text = FailItemsCount.ToString();
                        // Example: UploadItems passes "4" for the fifth entry of a folder, which
                        // moves the bar to 4 out of that folder's message count.
                        progressBar1.Value = int.Parse(i);
                    }
                    catch { }
                }));
            else
            {
                try
                {
                    ListViewItem lvi_agrs = new ListViewItem(i, 0);
                    lvi_agrs.SubItems.Add(message.Replace("\r", "").Replace("\n", ""));
                    lvi_agrs.SubItems.Add(status);
                    if (listView1.Items.Count % 2 == 0)
                    {
                        lvi_agrs.Font = new Font(lvi_agrs.Font, lvi_agrs.Font.Style | FontStyle.Regular);
                        lvi_agrs.ForeColor = Color.Green;
                    }
                    listView1.Items.Add(lvi_agrs);
                    listView1.EnsureVisible(listView1.Items.Count - 1);
                    listView1.Invalidate();
                    listView1.Update();
                    labelSuccess.Text = SuccessItemsCount.ToString();
                    labelFail.Text = FailItemsCount.ToString();
                    progressBar1.Value = int.Parse(i);
                }
                catch { }
            }
        }

        /// <summary>
        /// Appends one page of server items to _messgeListItems and advances message_counter and
        /// the status bar for each. The bar maximum is counter + 5, and the value is set only while
        /// it is below the maximum, so a value past the end is never assigned. Returns early once
        /// cancel_process is set.
        /// </summary>
        private void LoadMessagePreview(int counter, FindItemsResults<Item> findResults)
        {
            if (buttonMigrate.InvokeRequired)
                buttonMigrate.Invoke(new MethodInvoker(() =>
                {
                    toolStripProgressBar1.Maximum = counter + 5;
                }));
            else
                toolStripProgressBar1.Maximum = counter + 5;
            foreach (var item in findResults)
            {
                if (cancel_process)
                {
                    return;
                }
                if (!cancel_process)
                {
                    message_counter++;
                    try
                    {
                        _messgeListItems.Add(item);
                        try
                        {
                            if (buttonMigrate.InvokeRequired)
                                buttonMigrate.Invoke(new MethodInvoker(() =>
                                {
                                    try
                                    {
                                        if (item.Subject != null)
                                        {
                                            if (toolStripProgressBar1.Maximum > message_counter)
                                                toolStripProgressBar1.Value = message_counter;
                                            progressStatus.Text = "Loading Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                        }
                                    }
                                    catch { }
                                }));
                            else
                            {
                                try
                                {
                                    if (item.Subject != null)
                                    {
                                        if (toolStripProgressBar1.Maximum > message_counter)
                                            toolStripProgressBar1.Value = message_counter;
                                        progressStatus.Text = "Loading Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                    }
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Collects every item of a server folder into _messgeListItems, ten at a time: each
        /// FindItems call reads one page, LoadMessagePreview stores it, and the view offset moves
        /// to NextPageOffset until the server reports no more. message_counter and the list start
        /// empty on each call, and any exception ends the collection with what was read so far.
        /// </summary>
        private void GetMessageList(Folder _selected_folder)
        {
            message_counter = 0;
            _messgeListItems = new List<Item>();
            int offset = 0;
            FindItemsResults<Item> findResults = null;
            ItemView view = new ItemView(10);
            _selected_folder.Update();
            int counter = _selected_folder.TotalCount;
            try
            {
                // Request a collection of items via FindItems.
                do
                {
                    if (cancel_process)
                        break;
                    offset++;
                    findResults = exservices.FindItems(_selected_folder.Id, view);
                    if (findResults != null)
                    {
                        // The TotalCount of the latest page replaces the folder count read before
                        // the loop.
                        counter = findResults.TotalCount;
                        LoadMessagePreview(counter, findResults);
                        if (findResults != null)
                        {
                            if (findResults.NextPageOffset.HasValue)
                            {
                                view.Offset = findResults.NextPageOffset.Value;
                            }
                        }
                    }
                }
                while (findResults.MoreAvailable);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Empties a server folder before an upload. A first one-page query checks for items; only
        /// then is the whole folder collected with GetMessageList and each item hard-deleted, which
        /// removes it permanently instead of moving it to Deleted Items. The log gets a start row
        /// labelled 0 and an end row labelled 1.
        /// </summary>
        public void CleanServerFolderItems(Folder folinfo)
        {
            ItemView view = new ItemView(10);
            FindItemsResults<Item> findResults = exservices.FindItems(folinfo.Id, view);
            if (findResults.TotalCount > 0)
            {
                try
                {
                    AddListMessage("0", "Please wait.. clean folder message", "clean");
                    GetMessageList(folinfo);
                    if (_messgeListItems != null)
                    {
                        int counter = _messgeListItems.Count;
                        // Loops over a copy because each deleted item is removed from
                        // _messgeListItems inside the loop; a failed delete leaves its item in the
                        // list and moves on.
                        foreach (var item in _messgeListItems.ToArray())
                        {
                            try
                            {
                                item.Delete(DeleteMode.HardDelete);
                                _messgeListItems.Remove(item);
                                message_counter--;
                                if (buttonMigrate.InvokeRequired)
                                    buttonMigrate.Invoke(new MethodInvoker(() =>
                                    {
                                        try
                                        {
                                            if (item.Subject != null)
                                            {
                                                if (toolStripProgressBar1.Maximum > message_counter)
                                                    toolStripProgressBar1.Value = message_counter;
                                                progressStatus.Text = "Delete Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                            }
                                        }
                                        catch { }
                                    }));
                                else
                                {
                                    try
                                    {
                                        if (item.Subject != null)
                                        {
                                            if (toolStripProgressBar1.Maximum > message_counter)
                                                toolStripProgressBar1.Value = message_counter;
                                            progressStatus.Text = "Delete Message : " + message_counter.ToString() + "/" + counter.ToString() + ": ( " + item.Subject + " )";
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                    }
                    AddListMessage("1", "clean folder message completed", "clean");
                }
                catch { }
            }
        }
        /// <summary>
        /// Size in bytes of the message saved as EML in memory; 0 when the object is not a
        /// MailMessage or saving fails.
        /// </summary>
        private int GetObjectSize(object TestObject)
        {
            try
            {
                Aspose.Email.MailMessage mailMessage = TestObject as Aspose.Email.MailMessage;
                if (mailMessage == null)
                    return 0;
                using (MemoryStream ms = new MemoryStream())
                {
                    mailMessage.Save(ms, Aspose.Email.SaveOptions.DefaultEml);
                    return ms.ToArray().Length;
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Picks the largest unit the count reaches and shows up to two decimals. Example: 1536
        /// gives 1536 / 1024 = 1.5, so "1.5 KB"; 1048576 gives "1 MB"; 0 or a negative count gives
        /// "0 Bytes".
        /// </summary>
        private string GetFileSize(double byteCount)
        {
            string size = "0 Bytes";
            if (byteCount >= 1073741824.0)
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            else if (byteCount >= 1048576.0)
                size = String.Format("{0:##.##}", byteCount / 1048576.0) + " MB";
            else if (byteCount >= 1024.0)
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            else if (byteCount > 0 && byteCount < 1024.0)
                size = byteCount.ToString() + " Bytes";
            return size;
        }

        /// <summary>
        /// Uploads one source folder. The log list is cleared per folder, the folder is noted in
        /// FolderTable and the bar is sized to its message count; then each message is skipped if
        /// CheckItemsUploaded finds it stored as Success, or else extracted, imported through
        /// ImportOffice365Server and logged with its outcome in MessageTable and the list. The loop
        /// ends early on stop_uploading, skipfolder or the 30-entry limit; items go to
        /// CurrentFolder, and o365Folder is not read here.
        /// </summary>
        public void UploadItems(PersonalStorage pst, FolderInfo fol, Folder o365Folder)
        {
            try
            {
                if (buttonUpload.InvokeRequired)
                    buttonUpload.Invoke(new MethodInvoker(() =>
                    {
                        listView1.Items.Clear();
                    }));
                else
                    listView1.Items.Clear();
                skipfolder = false;
                // Stored with each message row so that LoadData can clear this folder's rows when
                // local cleanup is ticked.
                string folderEntryId = ByteArrayToHexString(fol.EntryId);
                string FullFolderPath = fol.RetrieveFullPath();
                // Recorded before any message is sent, so the TRUE status says nothing about how
                // the upload went.
                InsertFolderTable(replacePath(FullFolderPath), "TRUE");
                printMessageLabel("Imap Folder Created : " + FullFolderPath);
                MessageInfoCollection MessageList = fol.GetContents();
                printMessageLabel("Imap Folder Created : (" + MessageList.Count.ToString() + ") " + FullFolderPath);
                if (buttonUpload.InvokeRequired)
                    buttonUpload.Invoke(new MethodInvoker(() =>
                    {
                        // The bar covers this folder only: its maximum is the folder's message
                        // count, and AddListMessage sets the value to the entry number.
                        progressBar1.Maximum = MessageList.Count;
                        this.buttonStop.Enabled = true;
                        this.buttonStop.Visible = true;
                    }));
                else {
                    progressBar1.Maximum = MessageList.Count;
                    this.buttonStop.Enabled = true;
                    this.buttonStop.Visible = true;
                }
                int i = 0;
                foreach (var mapiMessage in MessageList)
                {
                    if (skipfolder || stop_uploading)
                        break;
                    // i counts processed entries, uploaded and skipped alike, so a limited run
                    // stops after entry 30 whether or not the earlier ones were new.
                    if (SoftwareAs != "Full")
                    {
                        if (i > 29)
                            break;
                    }
                    try
                    {
                        // Hex entry id of the source message, the key used in MessageTable.
                        string MessageEntryId = ByteArrayToHexString(mapiMessage.EntryId);
                        bool isItemToUpload = false;
                        // CheckItemsUploaded returns true only for items already stored as
                        // Success; every other item still needs uploading.
                        if (!CheckItemsUploaded(sqlite_conn, MessageEntryId))
                        {
                            isItemToUpload = true;
                        }
                        if (isItemToUpload)
                        {
                            Aspose.Email.MailMessage mailMessageItem = null;
                            try
                            {
                                // The full message is extracted by entry id; the MailMessage
                                // conversion serves only for the size shown and for the subject or
                                // Message-ID that labels the row.
                                MapiMessage msgx = pst.ExtractMessage(mapiMessage.EntryId);
                                mailMessageItem = msgx.ToMailMessage(new MailConversionOptions());
                                string fileSize = GetFileSize(GetObjectSize(mailMessageItem));

                                if (buttonFinish.InvokeRequired)
                                    buttonFinish.Invoke(new MethodInvoker(() =>
                                    {
                                        if (mapiMessage.Subject != null)
                                            progressStatus.Text = "Uploading Message :  (" + fileSize + ")  --- " + mapiMessage.Subject;
                                        else
                                            progressStatus.Text = "Uploading Message :  (" + fileSize + ")";
                                    }));
                                else
                                {
                                    if (mapiMessage.Subject != null)
                                        progressStatus.Text = "Uploading Message :  (" + fileSize + ")  --- " + mapiMessage.Subject;
                                    else
                                        progressStatus.Text = "Uploading Message :  (" + fileSize + ")";
                                }

                                // Cleared before each import so that a Success left by the
                                // previous message cannot be credited to this one.
                                _importMail_Status = "";
                                ImportOffice365Server(msgx.MessageClass, msgx);
                                // Messages with an empty subject are labelled by Message-ID in the
                                // list. A failed row stores the status and the label joined by |,
                                // for example Fail|Weekly report, or |Weekly report when no import
                                // method set a status.
                                if (!string.IsNullOrEmpty(mailMessageItem.Subject))
                                {
                                    if (_importMail_Status == "Success")
                                    {
                                        SuccessItemsCount++;
                                        AddListMessage(i.ToString(), mailMessageItem.Subject, "Success");
                                        InsertMessageTable(dbname, i.ToString(), mailMessageItem.Subject, replacePath(FullFolderPath), "Success", MessageEntryId, folderEntryId);
                                    }
                                    else
                                    {
                                        FailItemsCount++;
                                        AddListMessage(i.ToString(), mailMessageItem.Subject, "Fail");
                                        InsertMessageTable(dbname, i.ToString(), _importMail_Status + "|" + mailMessageItem.Subject, replacePath(FullFolderPath), "Fail", MessageEntryId, folderEntryId);
                                    }
                                }
                                else
                                {
                                    if (_importMail_Status == "Success")
                                    {
                                        SuccessItemsCount++;
                                        AddListMessage(i.ToString(), mailMessageItem.MessageId, "Success");
                                        InsertMessageTable(dbname, i.ToString(), mailMessageItem.Subject, replacePath(FullFolderPath), "Success", MessageEntryId, folderEntryId);
                                    }
                                    else
                                    {
                                        FailItemsCount++;
                                        AddListMessage(i.ToString(), mailMessageItem.MessageId, "Fail");
                                        InsertMessageTable(dbname, i.ToString(), _importMail_Status + "|" + mailMessageItem.MessageId, replacePath(FullFolderPath), "Fail", MessageEntryId, folderEntryId);
                                    }
                                }

                                if (buttonFinish.InvokeRequired)
                                    buttonFinish.Invoke(new MethodInvoker(() => progressStatus.Text = "---------Successfully Uploaded----------"));
                                else
                                    progressStatus.Text = "---------Successfully Uploaded----------";

                            }
                            catch (Exception ex)
                            {
                                // Extraction or conversion failed: the exception text is logged in
                                // place of the subject.
                                FailItemsCount++;
                                AddListMessage(i.ToString(), ex.Message, "Fail");
                                InsertMessageTable(dbname, i.ToString(), ex.Message, replacePath(FullFolderPath), "Fail", MessageEntryId, folderEntryId);

                                if (buttonFinish.InvokeRequired)
                                    buttonFinish.Invoke(new MethodInvoker(() => progressStatus.Text = "---------Fail Uploading Process----------"));
                                else
                                    progressStatus.Text = "---------Fail Uploading Process----------";
                            }
                        }
                        else
                        {
                            // Already stored as Success: nothing is sent, and the entry still
                            // counts toward i.
                            AddListMessage(i.ToString(), "Ignore This Message Already Uploaded", "Skip");
                            if (buttonFinish.InvokeRequired)
                                buttonFinish.Invoke(new MethodInvoker(() => progressStatus.Text = "--------- Skip Already Uploaded ----------"));
                            else
                                progressStatus.Text = "--------- Skip Already Uploaded ----------";
                        }
                        // Reached only when the body above did not throw past its own handlers.
                        i++;
                    }
                    catch { }
                }
            }
            catch { }
        }
        /// <summary>
        /// Maps a folder name, then its container class, to an index in imageList1; the first
        /// matching test wins, and names are tested before classes. Examples: Inbox gives 2, Sent
        /// Items gives 12, and a folder named Archive with class IPF.Task gives 13 through the Task
        /// test; anything unmatched gives 0, the plain folder image.
        /// </summary>
        private int GetImageIndex(string FolderName, string FolderClass)
        {
            int image_index = 0;
            if (FolderName == "Trash" || FolderName == "Deleted Items")
                image_index = 5;
            else if (FolderName == "Sent" || FolderName == "Sent Items")
                image_index = 12;
            else if (FolderName == "Meetings By Category")
                image_index = 3;
            else if (FolderName == "JunkMail")
                image_index = 8;
            else if (FolderName == "Inbox")
                image_index = 2;
            else if (FolderName == "Follow-Up")
                image_index = 10;
            else if (FolderName == "Drafts")
                image_index = 6;
            else if (FolderName == "Contacts" || FolderName == "Address Book" || FolderClass.Contains("IPF.Contact") || FolderClass.Contains("IPM.Contact"))
                image_index = 4;
            else if (FolderName == "Calendar" || FolderClass.Contains("IPF.Appointment") || FolderClass.Contains("IPM.Appointment"))
                image_index = 3;
            else if (FolderName == "Notes" || FolderClass.Contains("IPF.StickyNote") || FolderClass.Contains("IPM.StickyNote"))
                image_index = 9;
            else if (FolderName == "Journal" || FolderClass.Contains("IPF.Journal") || FolderClass.Contains("IPM.Journal"))
                image_index = 7;
            else if (FolderName == "All")
                image_index = 0;
            else if (FolderName == "To do's" || FolderName == "Alarms" || FolderName == "Task" || FolderClass.Contains("Task") || FolderClass.Contains("IPM.Task"))
                image_index = 13;
            else if (FolderName == "Personal")
                image_index = 0;
            else if (FolderName == "Incomplete")
                image_index = 0;
            else if (FolderName == "Completed")
                image_index = 0;
            else
                image_index = 0;
            return image_index;
        }
        /// <summary>
        /// Ensures that a node exists for each part of path under rootParent and returns the
        /// deepest one, or null for a null or empty path. Parts are split at backslash, slash and
        /// dot, and each node is keyed by the parts so far, each followed by Path.PathSeparator: on
        /// Windows, A\B gives the keys A; and A;B;. Find searches the whole subtree, and new nodes
        /// are also kept in ListTreeNode.
        /// </summary>
        private TreeNode AppendTreePath(string path, TreeNode rootParent)
        {
            string newPath = "";
            TreeNode mailNode = null;
            int image_index = 0;
            if (path != null)
            {
                foreach (string str in path.Split(new string[] { @"\", "/", "." }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        // append the current node name to the path...
                        newPath += str + Path.PathSeparator;
                        image_index = GetImageIndex(str, "");
                        // find this path from the root parent
                        TreeNode[] newNodes = rootParent.Nodes.Find(newPath, true);
                        if (newNodes.Length == 0)
                        {
                            if (mailNode == null)
                            {
                                mailNode = rootParent.Nodes.Add(newPath, str, image_index, image_index);
                                ListTreeNode.Add(mailNode);
                            }
                            else
                            {
                                mailNode = mailNode.Nodes.Add(newPath, str, image_index, image_index);
                                ListTreeNode.Add(mailNode);
                            }
                        }
                        else
                        {
                            mailNode = newNodes[0];
                        }
                        mailNode.Expand();
                    }
                }
            }
            return mailNode;
        }

        /// <summary>
        /// Inclusive at both ends: IsBetween(5, 5, 10) and IsBetween(10, 5, 10) are true, and
        /// IsBetween(11, 5, 10) is false.
        /// </summary>
        public bool IsBetween(long value, long Min, long Max)
        {
            if (value >= Min && value <= Max)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Worker body for StartUploading. For each ticked folder that has content it resolves the
        /// folder by entry id, optionally clears the folder's local rows, finds or creates the
        /// server folder, optionally empties that folder once per run, and calls UploadItems;
        /// stop_uploading is checked between folders. Afterwards it writes the report from the
        /// per-file database, closes that database and re-enables the finishing buttons. An error
        /// for one folder is shown in a message box and the loop moves on.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (buttonUpload.InvokeRequired)
                buttonUpload.Invoke(new MethodInvoker(() =>
                {
                    this.buttonNewProccess.Enabled = false;
                    this.buttonFinish.Enabled = false;
                    this.buttonStop.Enabled = true;
                    progressStatus.Text = "Please wait - The uploading process will be start";
                }));
            else
            {
                this.buttonNewProccess.Enabled = false;
                this.buttonFinish.Enabled = false;
                this.buttonStop.Enabled = true;
                progressStatus.Text = "Please wait - The uploading process will be start";
            }
            // Reset here so that a stop left from an earlier run, or set by
            // buttonNewProccess_Click, does not end this run at once.
            stop_uploading = false;
            // Server folders emptied in this run; a folder that several source folders go to is
            // emptied only before the first of them.
            List<string> cleanedServerFolders = new List<string>();
            // A new storage object is opened for the upload, because the one used for reading was
            // closed when ReadOSTORPSTFile finished.
            using (PersonalStorage ost = PersonalStorage.FromFile(SourceOSTPath))
            {
                try
                {
                    foreach (pstFolder _folder in pstFolderList)
                    {
                        if (stop_uploading)
                            break;
                        try
                        {
                            // The tick state is read from the tree node that PopulateTreeView
                            // attached to this entry.
                            if (_folder.treeNode.Checked)
                            {
                                // The FolderInfo kept from reading belongs to the storage object
                                // that has since been closed, so the folder is looked up again in
                                // this one by entry id, with the hex copy as fallback.
                                FolderInfo folder = null;
                                if (_folder.folderInfo != null)
                                    folder = ost.GetFolderById(_folder.folderInfo.EntryId);
                                else if (_folder.FolderEntryId != null)
                                    folder = ost.GetFolderById(HexStringToByteArray(_folder.FolderEntryId));
                                if (folder == null)
                                {
                                    folder = ost.GetFolderById(HexStringToByteArray(_folder.FolderEntryId));
                                }
                                if (folder != null)
                                {
                                    // With local cleanup ticked, this folder's rows are deleted,
                                    // so CheckItemsUploaded finds no Success row and every item of
                                    // the folder is uploaded again.
                                    if (checkBoxCleanLocal.Checked)
                                    {
                                        DbCommand cmd = sqlite_conn.CreateCommand();
                                        cmd.CommandText = "delete from MessageTable where FolderEntryId='" + _folder.FolderEntryId + "'";
                                        cmd.ExecuteNonQuery();
                                    }
                                    string folderPath = folder.RetrieveFullPath();
                                    // Empty source folders are neither created on the server nor
                                    // cleaned there.
                                    if (folder.ContentCount > 0)
                                    {
                                        // CreateFolder returns null on failure, and the check
                                        // below then skips the folder.
                                        CurrentFolder = InitFolderPathID(folderPath, folder.ContainerClass);

                                        // AppendTreePath changes treeView1, so it has to run on
                                        // the UI thread.
                                        if (buttonUpload.InvokeRequired)
                                            buttonUpload.Invoke(new MethodInvoker(() =>
                                            {
                                                TreeNode _baseNode = AppendTreePath(folderPath, RootNode);
                                                clsFolderList _folderinfo = new clsFolderList();
                                                _folderinfo._ews_folderInfo = CurrentFolder;
                                                _folderinfo.TreeNode = _baseNode;
                                                _folderinfo.FullPath = _baseNode.FullPath;
                                                FolderList.Add(_folderinfo);
                                            }));
                                        else
                                        {
                                            TreeNode _baseNode = AppendTreePath(folderPath, RootNode);
                                            clsFolderList _folderinfo = new clsFolderList();
                                            _folderinfo._ews_folderInfo = CurrentFolder;
                                            _folderinfo.TreeNode = _baseNode;
                                            _folderinfo.FullPath = _baseNode.FullPath;
                                            FolderList.Add(_folderinfo);
                                        }
                                        // Server cleanup runs before the upload, once per server
                                        // folder in a run, so items uploaded in this run are never
                                        // deleted by it.
                                        if (CurrentFolder != null)
                                        {
                                            if (checkBoxCleanServer.Checked && !cleanedServerFolders.Contains(CurrentFolder.Id.UniqueId))
                                            {
                                                //Clean the server folder
                                                CleanServerFolderItems(CurrentFolder);
                                                cleanedServerFolders.Add(CurrentFolder.Id.UniqueId);
                                            }
                                            UploadItems(ost, folder, CurrentFolder);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // MessageBox.Show called from the worker blocks this loop until the
                            // user dismisses it.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                ost.Dispose();
                // GenrateReport reads sqlite_conn, so it runs before closedatabaseconnection
                // below.
                GenrateReport(ServiceID);
            }
            closedatabaseconnection();
            if (buttonUpload.InvokeRequired)
                buttonUpload.Invoke(new MethodInvoker(() =>
                {
                    labelStatus.Text = "Saving process has been completed successfully"; this.buttonNewProccess.Enabled = true; this.buttonFinish.Enabled = true; this.buttonStop.Enabled = false; this.buttonStop.Visible = false;
                }));
            else
            {
                labelStatus.Text = "Saving process has been completed successfully"; this.buttonNewProccess.Enabled = true; this.buttonFinish.Enabled = true; this.buttonStop.Enabled = false; this.buttonStop.Visible = false;
            }
        }

        /// <summary>
        /// Writes an HTML table of every MessageTable row in the open per-file database to
        /// rootFolderPath as JOBNAME.html and starts it with Process.Start. Cell values are
        /// HTML-encoded, and the || in folder paths is shown as two slashes; a row with a null
        /// column fails GetString and is left out by the per-row catch. sqlite_conn must be open,
        /// which is why buttonFinish_Click reopens it.
        /// </summary>
        private void GenrateReport(string JOBNAME)
        {
            FileStream fs = null;

            string htmlFile = PathCombine(rootFolderPath, JOBNAME + ".html");
            try
            {
                // The old report is deleted first because the OpenOrCreate below does not
                // truncate, so a shorter new report would otherwise keep the end of the old one.
                if (File.Exists(htmlFile))
                {
                    File.Delete(htmlFile);
                }
            }
            catch { }
            fs = new FileStream(htmlFile, FileMode.OpenOrCreate);
            using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8, 512))
            {
                try
                {
                    var sb = new StringBuilder();
                    string indent = "\t";
                    string htmlString = "";
                    sb.AppendLine("<html>");
                    sb.AppendLine(indent + "<head>");
                    sb.AppendLine(indent + @"<link rel=""stylesheet"" href=""https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/css/bootstrap.min.css"">");
                    sb.AppendLine(indent + @"<link rel=""stylesheet"" href=""https://cdnjs.cloudflare.com/ajax/libs/bootstrap-table/1.11.0/bootstrap-table.min.css"">");
                    sb.AppendLine(indent + @"<script src=""https://ajax.googleapis.com/ajax/libs/jquery/3.2.1/jquery.min.js""></script>");
                    sb.AppendLine(indent + @"<script src=""https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/js/bootstrap.min.js""></script>");
                    sb.AppendLine(indent + @"<script src=""https://cdnjs.cloudflare.com/ajax/libs/bootstrap-table/1.11.0/bootstrap-table.min.js""></script>");
                    sb.AppendLine(indent + "</head>");
                    sb.AppendLine(indent + "<body>");
                    sb.AppendLine(indent + "<div class='container'><div class='row'>");
                    sb.AppendLine(indent + "<h2>GMail Migration :" + System.Net.WebUtility.HtmlEncode(SourceOSTPath) + "</h2>");
                    sb.AppendLine(indent + indent + @"<table class=""table table-striped table-bordered table-striped"" data-sort-order=""desc""  data-toggle=""table"" >");
                    sb.Append(indent + indent + indent + "<thead>");
                    sb.Append(indent + indent + indent + "<tr>");
                    // These header columns match the six values written for each row below.
                    foreach (var column in new string[] { "SNo", "FileName", "ItemNo", "Subject", "FolderPath", "Status" })
                    {
                        sb.AppendFormat(@"<th data-field=""{0}"" data-sortable=""true"">{0}</th>", column);
                    }
                    sb.AppendLine("</tr>");
                    sb.AppendLine("</thead>");

                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = "select * from MessageTable";
                    SQLiteDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        try
                        {
                            // Columns are read by name, so the column order of MessageTable does
                            // not matter here.
                            int SNo = dr.GetInt32(dr.GetOrdinal("SNo"));
                            string s1 = SNo.ToString();
                            string FileName = dr.GetString(dr.GetOrdinal("FileName"));
                            string ItemNo = dr.GetString(dr.GetOrdinal("ItemNo"));
                            string Subject = dr.GetString(dr.GetOrdinal("Subject"));
                            string FolderPath = dr.GetString(dr.GetOrdinal("FolderPath"));
                            // Example: Top||Inbox is shown with two slashes in place of the bars.
                            FolderPath = FolderPath.Replace("||", "//");
                            string Status = dr.GetString(dr.GetOrdinal("Status"));
                            string[] items = new string[] { s1, FileName, ItemNo, Subject, FolderPath, Status };

                            // finally write the table-row
                            sb.AppendLine("<tr>");
                            foreach (var column in items)
                            {
                                sb.AppendFormat(@"<td>{0}</td>", System.Net.WebUtility.HtmlEncode(column));
                            }
                            sb.AppendLine("</tr>");
                        }
                        catch { }
                    }
                    sb.AppendLine(indent + indent + "</table></div></div>");
                    sb.AppendLine(indent + "</body>");
                    sb.AppendLine("</html>");
                    htmlString = sb.ToString();
                    sw.WriteLine(htmlString);
                    sw.Flush();
                    sw.Close();
                    System.Diagnostics.Process.Start(htmlFile);
                }
                catch { }
            }
            fs.Close();
        }

        /// <summary>
        /// buttonUpload_Click sets step to 1 first, so the increment here shows the progress tab.
        /// No completion handler is attached, because LoadData restores the buttons itself when it
        /// ends.
        /// </summary>
        public void StartUploading()
        {
            step++;
            dotNetBarTabControl1_SelectedIndexChanged(null, null);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += LoadData;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Finds or creates the server folder for a source path and returns it, or null on failure.
        /// The folder class hint is first normalized by keyword. A path containing contact,
        /// calendar or task, in any case, goes to the mailbox's own Contacts, Calendar or Tasks
        /// folder, so Top\Contacts\Family lands in Contacts itself. Any other path is walked part
        /// by part from the message folder root: each part is matched by display name among the
        /// current folder's children, or created with the normalized class, and becomes the parent
        /// of the next part.
        /// </summary>
        private Folder CreateFolder(string folderPath, string FolderType)
        {
            try
            {
                bool isContact = false;
                bool isCalendar = false;
                var folderTreeList = folderPath.Split(new string[] { @"\", "/" }, StringSplitOptions.None);
                // The first match wins: IPM.Appointment becomes IPF.Appointment, while IPF.Note
                // matches none of the tests and is kept as it is.
                if (FolderType.ToLower().Contains("appointment") || FolderType.ToLower().Contains("calendar"))
                    FolderType = "IPF.Appointment";
                else if (FolderType.ToLower().Contains("activity") || FolderType.ToLower().Contains("journal"))
                    FolderType = "IPF.Activity";
                else if (FolderType.ToLower().Contains("task") || FolderType.ToLower().Contains("task"))
                    FolderType = "IPF.Task";
                else if (FolderType.ToLower().Contains("StickyNote") || FolderType.ToLower().Contains("stickynote"))
                    FolderType = "IPF.StickyNote";
                else if (FolderType.ToLower().Contains("contact") || FolderType.ToLower().Contains("contact"))
                    FolderType = "IPF.Contact";
                if (folderPath.ToLower().Contains("contact"))
                    isContact = true;
                else
                if (folderPath.ToLower().Contains("calendar"))
                    isCalendar = true;

                Folder targetFolder = null;
                FolderId _current_folderid = null;
                // The walk starts at the message folder root of currentmailbox when one is set,
                // and otherwise at the root bound through exservices.
                if (!string.IsNullOrEmpty(currentmailbox))
                {
                    _current_folderid = new FolderId(WellKnownFolderName.MsgFolderRoot, currentmailbox);
                }
                else
                {
                    targetFolder = Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
                    _current_folderid = targetFolder.Id;
                }
                if (folderPath.ToLower().Contains("contact"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        _current_folderid = new FolderId(WellKnownFolderName.Contacts, currentmailbox);
                        targetFolder = Folder.Bind(exservices, _current_folderid);
                    }
                    else
                    {
                        targetFolder = Folder.Bind(exservices, WellKnownFolderName.Contacts);
                    }
                    return targetFolder;
                }
                else if (folderPath.ToLower().Contains("calendar"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        _current_folderid = new FolderId(WellKnownFolderName.Calendar, currentmailbox);
                        targetFolder = Folder.Bind(exservices, _current_folderid);
                    }
                    else
                    {
                        targetFolder = Folder.Bind(exservices, WellKnownFolderName.Calendar);
                    }
                    return targetFolder;
                }
                else if (folderPath.ToLower().Contains("task"))
                {
                    if (!string.IsNullOrEmpty(currentmailbox))
                    {
                        _current_folderid = new FolderId(WellKnownFolderName.Tasks, currentmailbox);
                        targetFolder = Folder.Bind(exservices, _current_folderid);
                    }
                    else
                    {
                        targetFolder = Folder.Bind(exservices, WellKnownFolderName.Tasks);
                    }
                    return targetFolder;
                }
                else
                {
                    foreach (var folderName in folderTreeList)
                    {
                        if (!String.IsNullOrEmpty(folderName))
                        {
                            if (exservices != null)
                            {
                                try
                                {
                                    // FolderView(Int32.MaxValue) asks for all children in one
                                    // call. If several children share the name, the last one
                                    // listed wins.
                                    FindFoldersResults findResults = exservices.FindFolders(_current_folderid, new FolderView(Int32.MaxValue));
                                    bool foundFolder = false;
                                    foreach (Folder folder in findResults)
                                    {
                                        if (isContact)
                                        {
                                            if (folder.FolderClass == "IPF.Contact")
                                                ContactCurrentFolder = folder;
                                        }
                                        else if (isCalendar)
                                        {
                                            if (folder.FolderClass == "IPF.Appointment")
                                                CalendarCurrentFolder = folder;
                                        }
                                        if (folder.DisplayName == folderName)
                                        {
                                            foundFolder = true;
                                            targetFolder = folder;
                                            _current_folderid = folder.Id;
                                        }
                                    }
                                    // if we didn't find the folder...
                                    if (!foundFolder)
                                    {
                                        // A class hint that normalized to empty is chosen from the
                                        // part's name, and unknown names become mail folders
                                        // (IPF.Note). Once set, FolderType stays the same for all
                                        // deeper parts that are created.
                                        if (FolderType == "")
                                        {
                                            if (folderName == "Inbox")
                                                FolderType = "IPF.Note";
                                            else if (folderName == "Contacts")
                                                FolderType = "IPF.Contact";
                                            else if (folderName == "Calendar")
                                                FolderType = "IPF.Appointment";
                                            else if (folderName == "Journal")
                                                FolderType = "IPF.Activity";
                                            else if (folderName == "Tasks")
                                                FolderType = "IPF.Task";
                                            else
                                                FolderType = "IPF.Note";
                                        }
                                        // The new folder becomes the parent for the remaining
                                        // parts.
                                        var newFolder = new Folder(exservices) { DisplayName = folderName, FolderClass = FolderType };
                                        newFolder.Save(_current_folderid);
                                        targetFolder = newFolder;
                                        _current_folderid = newFolder.Id;
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // A failed part is reported, and the walk continues from the
                                    // last folder resolved, so the later parts are placed under
                                    // that folder.
                                    if (this.buttonMigrate.InvokeRequired)
                                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                                        {
                                            labelStatus.Text = "Error : " + ex.Message;
                                            labelStatus.Refresh();
                                        }));
                                    else
                                    {
                                        labelStatus.Text = "Error : " + ex.Message;
                                        labelStatus.Refresh();
                                    }
                                    Thread.Sleep(500);
                                }
                            }
                        }
                    }
                }
                return targetFolder;
            }
            catch (Exception ex)
            {
                if (this.buttonMigrate.InvokeRequired)
                    this.buttonMigrate.Invoke(new MethodInvoker(() =>
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }));
                else
                {
                    labelStatus.Text = "Error : " + ex.Message;
                    labelStatus.Refresh();
                }
                Thread.Sleep(500);
            }
            return null;
        }
        private static bool RedirectionCallback(string url)
        {
            return url.ToLower().StartsWith("https://");
        }

        /// <summary>
        /// CreateFolder handles its own errors and returns null, so the Inbox fallback here covers
        /// only an exception that escapes it.
        /// </summary>
        private Folder InitFolderPathID(string folderpath, string folderType)
        {
            try
            {
                return CreateFolder(folderpath, folderType);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return Folder.Bind(exservices, WellKnownFolderName.Inbox);
            }
        }


        /// <summary>
        /// Routes an item by its message class, which must match exactly: IPM.Contact goes to
        /// ImportContactItems, while a variant such as IPM.Note.SMIME or any unlisted class falls
        /// to the last branch and is imported as mail. With no CurrentFolder nothing is imported,
        /// _importMail_Status stays empty, and UploadItems counts a failure.
        /// </summary>
        private void ImportOffice365Server(string itemType, MapiMessage message)
        {
            try
            {
                if (CurrentFolder != null)
                {
                    try
                    {
                        if (itemType == "IPF.Note" || itemType == "IPM.Note")
                        {
                            ImportMailItems(CurrentFolder.Id, message);
                        }
                        else if (itemType == "IPF.Contact" || itemType == "IPM.Contact")
                        {
                            ImportContactItems(CurrentFolder.Id, message);
                        }
                        else if (itemType == "IPF.Appointment" || itemType == "IPM.Appointment")
                        {
                            ImportAppointmentItems(CurrentFolder.Id, message);
                        }
                        else if (itemType == "IPF.Task" || itemType == "IPM.Task")
                        {
                            ImportTaskItems(CurrentFolder.Id, message);
                        }
                        else if (itemType == "IPF.StickyNote" || itemType == "IPM.StickyNote")
                        {
                            ImportStickyNoteItems(CurrentFolder.Id, message);
                        }
                        else
                            ImportMailItems(CurrentFolder.Id, message);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends a message as its full MIME content: it is saved as EML under a fresh temp name,
        /// read back into memory and attached as MimeContent, so headers, body and attachments
        /// travel together. Two MAPI properties are then set, a SystemTime one to the message's
        /// delivery time and PR_MESSAGE_FLAGS to 1, before the message is saved into the target
        /// folder.
        /// </summary>
        private void ImportMailItems(FolderId folder, MapiMessage message)
        {
            try
            {
                // GetFormNumber gives a new name on each call, so one message's temp file is not
                // reused by the next message.
                string tempath = Path.Combine(Path.GetTempPath(), "temp" + GetFormNumber() + ".eml");
                message.Save(tempath, Aspose.Email.SaveOptions.DefaultEml);
                EmailMessage emailMessage = new EmailMessage(exservices);
                using (FileStream MyFile1 = new FileStream(tempath, FileMode.Open, FileAccess.Read))
                {
                    byte[] MyData = new byte[MyFile1.Length];
                    // Read from the stream and store the bytes in the streamData byte[]    
                    int count = (int)MyFile1.Length;
                    int n = 0;

                    // Stream.Read may return fewer bytes than asked for, so reading repeats until
                    // the whole length is in or the stream ends.
                    while (count > 0)
                    {
                        int num = MyFile1.Read(MyData, n, count);
                        if (num == 0)
                            break;
                        n += num;
                        count -= num;
                    }

                    emailMessage.MimeContent = new MimeContent("UTF-8", MyData);
                    MyFile1.Close();
                }
                ExtendedPropertyDefinition PR_MESSAGE_FLAGS = new ExtendedPropertyDefinition(3591, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
                emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(0xE06, Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime), message.DeliveryTime);
                emailMessage.SetExtendedProperty(PR_MESSAGE_FLAGS, 1);
                try
                {
                    emailMessage.Save(folder);
                    _importMail_Status = "Success";
                    // The temp file is deleted after a successful save.
                    File.Delete(tempath);
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    if (this.buttonMigrate.InvokeRequired)
                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }));
                    else
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }
                    Thread.Sleep(500);
                }
                emailMessage = null;
            }
            catch (Exception ex)
            {
                _importMail_Status = "Fail";
                if (this.buttonMigrate.InvokeRequired)
                    this.buttonMigrate.Invoke(new MethodInvoker(() =>
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }));
                else
                {
                    labelStatus.Text = "Error : " + ex.Message;
                    labelStatus.Refresh();
                }
                Thread.Sleep(500);
            }
        }
        /// <summary>
        /// Derives a short hex name from a new GUID by XORing its four 32-bit words; words 1, 2, 4
        /// and 8, for example, give 15, written F. Two calls are very likely, but not certain, to
        /// differ.
        /// </summary>
        public string GetFormNumber()
        {
            Guid guid = Guid.NewGuid();
            byte[] guidBytes = guid.ToByteArray();
            UInt32 intFromGuid = BitConverter.ToUInt32(guidBytes, 0) ^
                                 BitConverter.ToUInt32(guidBytes, 4) ^
                                 BitConverter.ToUInt32(guidBytes, 8) ^
                                 BitConverter.ToUInt32(guidBytes, 12);
            return intFromGuid.ToString("X");
        }
        /// <summary>
        /// Builds an EWS contact from a MAPI contact and copies each field only when it has a
        /// value. The fields are grouped into separate try blocks, so a failure in one group, such
        /// as the addresses, leaves the other groups filled and the contact is still saved; only
        /// the save sets _importMail_Status.
        /// </summary>
        private void ImportContactItems(FolderId folder, MapiContact mContact)
        {
            try
            {
                Contact c = new Contact(exservices);
                if (c != null)
                {
                    PhysicalAddressEntry HomeAddress = new PhysicalAddressEntry();
                    PhysicalAddressEntry WorkPhysicalAddress = new PhysicalAddressEntry();
                    PhysicalAddressEntry OtherPhysicalAddress = new PhysicalAddressEntry();
                    EmailAddress Email1 = new EmailAddress();
                    EmailAddress Email2 = new EmailAddress();
                    EmailAddress Email3 = new EmailAddress();
                    if (mContact.NameInfo.DisplayName != "")
                    {
                        try
                        {
                            if (mContact.NameInfo.DisplayName != null && mContact.NameInfo.DisplayName != "")
                            {
                                c.DisplayName = mContact.NameInfo.DisplayName;
                            }
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        c.GivenName = mContact.NameInfo.GivenName;
                        c.MiddleName = mContact.NameInfo.MiddleName;
                        c.Surname = mContact.NameInfo.Surname;
                        // File As is set to surname, comma, given name.
                        c.FileAsMapping = FileAsMapping.LastCommaFirst;
                    }
                    catch { }
                    try
                    {
                        if (mContact.ProfessionalInfo.CompanyName != null && mContact.ProfessionalInfo.CompanyName != "")
                        {
                            c.CompanyName = mContact.ProfessionalInfo.CompanyName;
                        }
                        if (mContact.ProfessionalInfo.DepartmentName != null && mContact.ProfessionalInfo.DepartmentName != "")
                        {
                            c.Department = mContact.ProfessionalInfo.DepartmentName;
                        }
                        if (mContact.ProfessionalInfo.ManagerName != null && mContact.ProfessionalInfo.ManagerName != "")
                        {
                            c.Manager = mContact.ProfessionalInfo.ManagerName;
                        }
                        if (mContact.ProfessionalInfo.OfficeLocation != null && mContact.ProfessionalInfo.OfficeLocation != "")
                        {
                            c.OfficeLocation = mContact.ProfessionalInfo.OfficeLocation;
                        }
                        if (mContact.ProfessionalInfo.Profession != null && mContact.ProfessionalInfo.Profession != "")
                        {
                            c.Profession = mContact.ProfessionalInfo.Profession;
                        }
                        if (mContact.ProfessionalInfo.Title != null && mContact.ProfessionalInfo.Title != "")
                        {
                            c.JobTitle = mContact.ProfessionalInfo.Title;
                        }
                        if (mContact.ProfessionalInfo.Assistant != null && mContact.ProfessionalInfo.Assistant != "")
                        {
                            c.AssistantName = mContact.ProfessionalInfo.Assistant;
                        }
                        if (mContact.PersonalInfo.BusinessHomePage != null && mContact.PersonalInfo.BusinessHomePage != "")
                        {
                            c.BusinessHomePage = mContact.PersonalInfo.BusinessHomePage;
                        }
                        if (mContact.PersonalInfo.SpouseName != null && mContact.PersonalInfo.SpouseName != "")
                        {
                            c.SpouseName = mContact.PersonalInfo.SpouseName;
                        }
                        // Address is copied into Street first and is replaced by Street when that
                        // field has a value.
                        if (mContact.PhysicalAddresses.HomeAddress.Address != null && mContact.PhysicalAddresses.HomeAddress.Address != "")
                        {
                            HomeAddress.Street = mContact.PhysicalAddresses.HomeAddress.Address;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.City != null && mContact.PhysicalAddresses.HomeAddress.City != "")
                        {
                            HomeAddress.City = mContact.PhysicalAddresses.HomeAddress.City;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.Country != null && mContact.PhysicalAddresses.HomeAddress.Country != "")
                        {
                            HomeAddress.CountryOrRegion = mContact.PhysicalAddresses.HomeAddress.Country;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.CountryCode != null && mContact.PhysicalAddresses.HomeAddress.CountryCode != "")
                        {
                            // CountryCode fills the country only when Country was empty.
                            HomeAddress.CountryOrRegion = HomeAddress.CountryOrRegion ?? mContact.PhysicalAddresses.HomeAddress.CountryCode;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.PostalCode != null && mContact.PhysicalAddresses.HomeAddress.PostalCode != "")
                        {
                            HomeAddress.PostalCode = mContact.PhysicalAddresses.HomeAddress.PostalCode;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.StateOrProvince != null && mContact.PhysicalAddresses.HomeAddress.StateOrProvince != "")
                        {
                            HomeAddress.State = mContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                        }
                        if (mContact.PhysicalAddresses.HomeAddress.Street != null && mContact.PhysicalAddresses.HomeAddress.Street != "")
                        {
                            HomeAddress.Street = mContact.PhysicalAddresses.HomeAddress.Street;
                        }

                        //work
                        if (mContact.PhysicalAddresses.WorkAddress.Address != null && mContact.PhysicalAddresses.WorkAddress.Address != "")
                        {
                            WorkPhysicalAddress.Street = mContact.PhysicalAddresses.WorkAddress.Address;
                        }
                        if (mContact.PhysicalAddresses.WorkAddress.City != null && mContact.PhysicalAddresses.WorkAddress.City != "")
                        {
                            WorkPhysicalAddress.City = mContact.PhysicalAddresses.WorkAddress.City;
                        }
                        if (mContact.PhysicalAddresses.WorkAddress.Country != null && mContact.PhysicalAddresses.WorkAddress.Country != "")
                        {
                            WorkPhysicalAddress.CountryOrRegion = mContact.PhysicalAddresses.WorkAddress.Country;
                        }
                        if (mContact.PhysicalAddresses.WorkAddress.PostalCode != null && mContact.PhysicalAddresses.WorkAddress.PostalCode != "")
                        {
                            WorkPhysicalAddress.PostalCode = mContact.PhysicalAddresses.WorkAddress.PostalCode;
                        }
                        if (mContact.PhysicalAddresses.WorkAddress.StateOrProvince != null && mContact.PhysicalAddresses.WorkAddress.StateOrProvince != "")
                        {
                            WorkPhysicalAddress.State = mContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                        }
                        if (mContact.PhysicalAddresses.WorkAddress.Street != null && mContact.PhysicalAddresses.WorkAddress.Street != "")
                        {
                            WorkPhysicalAddress.Street = mContact.PhysicalAddresses.WorkAddress.Street;
                        }

                        //other
                        if (mContact.PhysicalAddresses.OtherAddress.Address != null && mContact.PhysicalAddresses.OtherAddress.Address != "")
                        {
                            OtherPhysicalAddress.Street = mContact.PhysicalAddresses.OtherAddress.Address;
                        }
                        if (mContact.PhysicalAddresses.OtherAddress.City != null && mContact.PhysicalAddresses.OtherAddress.City != "")
                        {
                            OtherPhysicalAddress.City = mContact.PhysicalAddresses.OtherAddress.City;
                        }
                        if (mContact.PhysicalAddresses.OtherAddress.Country != null && mContact.PhysicalAddresses.OtherAddress.Country != "")
                        {
                            OtherPhysicalAddress.CountryOrRegion = mContact.PhysicalAddresses.OtherAddress.Country;
                        }
                        if (mContact.PhysicalAddresses.OtherAddress.PostalCode != null && mContact.PhysicalAddresses.OtherAddress.PostalCode != "")
                        {
                            OtherPhysicalAddress.PostalCode = mContact.PhysicalAddresses.OtherAddress.PostalCode;
                        }
                        if (mContact.PhysicalAddresses.OtherAddress.StateOrProvince != null && mContact.PhysicalAddresses.OtherAddress.StateOrProvince != "")
                        {
                            OtherPhysicalAddress.State = mContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                        }
                        if (mContact.PhysicalAddresses.OtherAddress.Street != null && mContact.PhysicalAddresses.OtherAddress.Street != "")
                        {
                            OtherPhysicalAddress.Street = mContact.PhysicalAddresses.OtherAddress.Street;
                        }

                        // The three address entries are assigned even when they are empty.
                        c.PhysicalAddresses[PhysicalAddressKey.Home] = HomeAddress;
                        c.PhysicalAddresses[PhysicalAddressKey.Business] = WorkPhysicalAddress;
                        c.PhysicalAddresses[PhysicalAddressKey.Other] = OtherPhysicalAddress;
                    }
                    catch { }
                    try
                    {
                        // EmailAddress1
                        bool IsEmail1 = false;

                        var EmailAddress1DisplayName = mContact.ElectronicAddresses.Email1.DisplayName;
                        if (!String.IsNullOrEmpty(EmailAddress1DisplayName))
                        {
                            Email1.Name = mContact.ElectronicAddresses.Email1.DisplayName;
                            IsEmail1 = true;
                        }
                        var EmailAddress1EmailAddress = mContact.ElectronicAddresses.Email1.EmailAddress;
                        if (!String.IsNullOrEmpty(EmailAddress1EmailAddress))
                        {
                            Email1.Address = mContact.ElectronicAddresses.Email1.EmailAddress;
                            IsEmail1 = true;
                        }

                        // EmailAddress2
                        bool IsEmail2 = false;

                        var EmailAddress2DisplayName = mContact.ElectronicAddresses.Email2.DisplayName;
                        if (!String.IsNullOrEmpty(EmailAddress2DisplayName))
                        {
                            Email2.Name = mContact.ElectronicAddresses.Email2.DisplayName;
                            IsEmail2 = true;
                        }
                        var EmailAddress2EmailAddress = mContact.ElectronicAddresses.Email2.EmailAddress;
                        if (!String.IsNullOrEmpty(EmailAddress2EmailAddress))
                        {
                            Email2.Address = mContact.ElectronicAddresses.Email2.EmailAddress;
                            IsEmail2 = true;
                        }

                        // EmailAddress3
                        bool IsEmail3 = false;

                        var EmailAddress3DisplayName = mContact.ElectronicAddresses.Email3.DisplayName;
                        if (!String.IsNullOrEmpty(EmailAddress3DisplayName))
                        {
                            Email3.Name = mContact.ElectronicAddresses.Email3.DisplayName;
                            IsEmail3 = true;
                        }
                        var EmailAddress3EmailAddress = mContact.ElectronicAddresses.Email3.EmailAddress;
                        if (!String.IsNullOrEmpty(EmailAddress3EmailAddress))
                        {
                            Email3.Address = mContact.ElectronicAddresses.Email3.EmailAddress;
                            IsEmail3 = true;
                        }

                        // An e-mail entry is kept only when it has an address; a display name on
                        // its own is dropped.
                        if (IsEmail1 && Email1.Address != null)
                        {
                            c.EmailAddresses[EmailAddressKey.EmailAddress1] = Email1;
                        }

                        if (IsEmail2 && Email2.Address != null)
                        {
                            c.EmailAddresses[EmailAddressKey.EmailAddress2] = Email2;
                        }

                        if (IsEmail3 && Email3.Address != null)
                        {
                            c.EmailAddresses[EmailAddressKey.EmailAddress3] = Email3;
                        }
                    }
                    catch { }

                    //phone
                    try
                    {
                        if (mContact.Telephones.AssistantTelephoneNumber != null && mContact.Telephones.AssistantTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.AssistantPhone] = mContact.Telephones.AssistantTelephoneNumber;
                        }
                        if (mContact.Telephones.Business2TelephoneNumber != null && mContact.Telephones.Business2TelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = mContact.Telephones.Business2TelephoneNumber;
                        }
                        if (mContact.Telephones.BusinessTelephoneNumber != null && mContact.Telephones.BusinessTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.BusinessPhone] = mContact.Telephones.BusinessTelephoneNumber;
                        }
                        if (mContact.Telephones.CallbackTelephoneNumber != null && mContact.Telephones.CallbackTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.Callback] = mContact.Telephones.CallbackTelephoneNumber;
                        }

                        if (mContact.ElectronicAddresses.HomeFax.FaxNumber != null && mContact.ElectronicAddresses.HomeFax.FaxNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.HomeFax] = mContact.ElectronicAddresses.HomeFax.FaxNumber;
                        }
                        if (mContact.ElectronicAddresses.BusinessFax.FaxNumber != null && mContact.ElectronicAddresses.BusinessFax.FaxNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.BusinessFax] = mContact.ElectronicAddresses.BusinessFax.FaxNumber;
                        }
                        if (mContact.Telephones.CarTelephoneNumber != null && mContact.Telephones.CarTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.CarPhone] = mContact.Telephones.CarTelephoneNumber;
                        }
                        if (mContact.Telephones.CompanyMainTelephoneNumber != null && mContact.Telephones.CompanyMainTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = mContact.Telephones.CompanyMainTelephoneNumber;
                        }
                        if (mContact.Telephones.Home2TelephoneNumber != null && mContact.Telephones.Home2TelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.HomePhone2] = mContact.Telephones.Home2TelephoneNumber;
                        }
                        if (mContact.Telephones.HomeTelephoneNumber != null && mContact.Telephones.HomeTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.HomePhone] = mContact.Telephones.HomeTelephoneNumber;
                        }
                        if (mContact.Telephones.IsdnNumber != null && mContact.Telephones.IsdnNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.Isdn] = mContact.Telephones.IsdnNumber;
                        }
                        if (mContact.Telephones.MobileTelephoneNumber != null && mContact.Telephones.MobileTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.MobilePhone] = mContact.Telephones.MobileTelephoneNumber;
                        }
                        if (mContact.Telephones.OtherTelephoneNumber != null && mContact.Telephones.OtherTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.OtherTelephone] = mContact.Telephones.OtherTelephoneNumber;
                        }
                        if (mContact.Telephones.PagerTelephoneNumber != null && mContact.Telephones.PagerTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.Pager] = mContact.Telephones.PagerTelephoneNumber;
                        }
                        if (mContact.Telephones.PrimaryTelephoneNumber != null && mContact.Telephones.PrimaryTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = mContact.Telephones.PrimaryTelephoneNumber;
                        }
                        if (mContact.Telephones.RadioTelephoneNumber != null && mContact.Telephones.RadioTelephoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.RadioPhone] = mContact.Telephones.RadioTelephoneNumber;
                        }
                        if (mContact.Telephones.TelexNumber != null && mContact.Telephones.TelexNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.Telex] = mContact.Telephones.TelexNumber;
                        }
                        if (mContact.Telephones.TtyTddPhoneNumber != null && mContact.Telephones.TtyTddPhoneNumber != "")
                        {
                            c.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = mContact.Telephones.TtyTddPhoneNumber;
                        }

                        if (mContact.NameInfo.Initials != null && mContact.NameInfo.Initials != "")
                        {
                            c.Initials = mContact.NameInfo.Initials;
                        }
                        if (mContact.NameInfo.Nickname != null && mContact.NameInfo.Nickname != "")
                        {
                            c.NickName = mContact.NameInfo.Nickname;
                        }
                        if (!string.IsNullOrEmpty(mContact.Body))
                        {
                            c.Body = mContact.Body;
                        }
                    }
                    catch { }
                    try
                    {
                        c.Save(folder);
                        _importMail_Status = "Success";
                    }
                    catch (Exception ex)
                    {
                        _importMail_Status = "Fail";
                        if (this.buttonMigrate.InvokeRequired)
                            this.buttonMigrate.Invoke(new MethodInvoker(() =>
                            {
                                labelStatus.Text = "Error : " + ex.Message;
                                labelStatus.Refresh();
                            }));
                        else
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Converts the MAPI message to a contact; a message that is not a contact fails the cast
        /// and is marked Fail.
        /// </summary>
        private void ImportContactItems(FolderId folder, MapiMessage message)
        {
            try
            {

                MapiContact mContact = (MapiContact)message.ToMapiMessageItem();
                if (mContact != null)
                {
                    ImportContactItems(folder, mContact);
                }
            }
            catch (Exception ex)
            {
                _importMail_Status = "Fail";
                if (this.buttonMigrate.InvokeRequired)
                    this.buttonMigrate.Invoke(new MethodInvoker(() =>
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }));
                else
                {
                    labelStatus.Text = "Error : " + ex.Message;
                    labelStatus.Refresh();
                }
                Thread.Sleep(500);
            }
        }


        /// <summary>
        /// Copies body, attachments, start, subject, location and end into a new appointment. If
        /// reading the calendar item throws, the fields set so far stay and the appointment is
        /// still saved; each attachment is added in its own try, so one bad file does not drop the
        /// rest.
        /// </summary>
        private void ImportAppointmentItems(FolderId folder, MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Appointment c = new Appointment(exservices);
                try
                {
                    MapiCalendar mcalendar = (MapiCalendar)message.ToMapiMessageItem();

                    c.Body = mcalendar.Body;

                    if (mcalendar.Attachments.Count > 0)
                    {
                        foreach (var attachFile in mcalendar.Attachments)
                        {
                            try
                            {
                                c.Attachments.AddFileAttachment(attachFile.FileName, attachFile.BinaryData);
                            }
                            catch { }
                        }
                    }

                    c.Start = mcalendar.StartDate;
                    c.Subject = mcalendar.Subject;
                    c.Location = mcalendar.Location;
                    c.End = mcalendar.EndDate;
                }
                catch { }

                try
                {
                    c.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    if (this.buttonMigrate.InvokeRequired)
                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }));
                    else
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Saves a note as a message of class IPM.StickyNote, with the source body as plain text
        /// and the source subject.
        /// </summary>
        private void ImportStickyNoteItems(FolderId folder, MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.EmailMessage c = new Microsoft.Exchange.WebServices.Data.EmailMessage(exservices);
                try
                {
                    c.Body = new MessageBody(Microsoft.Exchange.WebServices.Data.BodyType.Text, message.Body);
                    c.ItemClass = "IPM.StickyNote";
                    c.Subject = message.Subject;
                }
                catch { }
                try
                {
                    c.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    if (this.buttonMigrate.InvokeRequired)
                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }));
                    else
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// The same copy as ImportTaskItems, made against the service passed in instead of
        /// exservices.
        /// </summary>
        private void ImportActivityItems(ExchangeService service, FolderId folder, MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task c = new Microsoft.Exchange.WebServices.Data.Task(service);
                MapiTask mtask = (MapiTask)message.ToMapiMessageItem();
                try
                {
                    c.Body = mtask.Body;

                    if (mtask.Attachments.Count > 0)
                    {
                        foreach (var attachFile in mtask.Attachments)
                        {
                            try
                            {
                                c.Attachments.AddFileAttachment(attachFile.FileName, attachFile.BinaryData);
                            }
                            catch { }
                        }
                    }

                    c.StartDate = mtask.StartDate;
                    c.Subject = mtask.Subject;
                    c.DueDate = mtask.DueDate;
                }
                catch { }

                try
                {
                    c.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    if (this.buttonMigrate.InvokeRequired)
                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }));
                    else
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Copies body, attachments, start, subject and due date into a new task. The cast to
        /// MapiTask sits outside the inner try, so a message that is not a task ends in the outer
        /// catch with _importMail_Status left empty, which UploadItems still counts as a failure.
        /// </summary>
        private void ImportTaskItems(FolderId folder, MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task c = new Microsoft.Exchange.WebServices.Data.Task(exservices);
                MapiTask mtask = (MapiTask)message.ToMapiMessageItem();
                try
                {
                    c.Body = mtask.Body;

                    if (mtask.Attachments.Count > 0)
                    {
                        foreach (var attachFile in mtask.Attachments)
                        {
                            try
                            {
                                c.Attachments.AddFileAttachment(attachFile.FileName, attachFile.BinaryData);
                            }
                            catch { }
                        }
                    }

                    c.StartDate = mtask.StartDate;
                    c.Subject = mtask.Subject;
                    c.DueDate = mtask.DueDate;
                }
                catch { }

                try
                {
                    c.Save(folder);
                    _importMail_Status = "Success";
                }
                catch (Exception ex)
                {
                    _importMail_Status = "Fail";
                    if (this.buttonMigrate.InvokeRequired)
                        this.buttonMigrate.Invoke(new MethodInvoker(() =>
                        {
                            labelStatus.Text = "Error : " + ex.Message;
                            labelStatus.Refresh();
                        }));
                    else
                    {
                        labelStatus.Text = "Error : " + ex.Message;
                        labelStatus.Refresh();
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Next button of step one. For a new file, the path is recorded in FileInfo unless it is
        /// already there, and its SERVICEID is read back; for a remembered file, the id, path and
        /// name come from the selected row of listView2. Either way ReadOSTORPSTFile runs in a
        /// modal ProgressForm, and the wizard moves to the folder tab only if no errormessage was
        /// left.
        /// </summary>
        private void buttonMigrate_Click(object sender, EventArgs e)
        {
            // Cleared so that reading a file again does not add a second root.
            if (treeView1.Nodes != null)
                treeView1.Nodes.Clear();
            if (!this.checkBoxLoadSnap.Checked)
            {
                SourceOSTPath = this.textBoxSource.Text;
                if (string.IsNullOrEmpty(SourceOSTPath))
                {
                    // pd supplies the dialog title; an empty path ends the click here.
                    System.Windows.Forms.MessageBox.Show("Please select ost or pst file", pd.pd_title);
                    return;
                }
                strpath = replacePath(SourceOSTPath);
                filename = Path.GetFileName(SourceOSTPath);

                // The lookup uses the replacePath form, as stored by InsertFileInfo.
                if (sqlRecordCount(sqlite_snap_conn, "select * from FileInfo where FilePath='" + strpath + "'") == 0)
                {
                    InsertFileInfo(strpath, filename);
                }
                // Read after the insert so that a new file gets the id SQLite has just assigned.
                ServiceID = getServiceID(strpath, filename);
                ProgressForm form = new ProgressForm();
                form.DoWork += ReadOSTORPSTFile;
                // StartForm returns only when the dialog closes, so errormessage is final when it
                // is checked below.
                StartForm(form);
                if (!string.IsNullOrEmpty(errormessage))
                {
                    System.Windows.Forms.MessageBox.Show(errormessage, pd.pd_title);
                    errormessage = "";
                }
                else
                {
                    // From step 0 this moves to the folder tab.
                    step++;
                    dotNetBarTabControl1_SelectedIndexChanged(null, null);
                }
            }
            else
            {
                // Row columns: the text is SERVICEID, subitem 1 is the path already turned back by
                // LoadSnapList, and subitem 2 is the file name.
                ListViewItem getSelectItems = listView2.SelectedItems.Count > 0 ? listView2.SelectedItems[0] : null;
                if (getSelectItems != null)
                {
                    ServiceID = getSelectItems.Text;
                    SourceOSTPath = getSelectItems.SubItems[1].Text;
                    filename = getSelectItems.SubItems[2].Text;
                    // A remembered path that no longer exists is reported, and the wizard stays on
                    // step one.
                    if (File.Exists(SourceOSTPath))
                    {
                        ProgressForm form = new ProgressForm();
                        form.DoWork += ReadOSTORPSTFile;
                        StartForm(form);
                        if (!string.IsNullOrEmpty(errormessage))
                        {
                            System.Windows.Forms.MessageBox.Show(errormessage, pd.pd_title);
                            errormessage = "";
                        }
                        else
                        {
                            // Set outright instead of incremented, so the folder tab is shown
                            // whatever the earlier step was.
                            step = 1;
                            dotNetBarTabControl1_SelectedIndexChanged(null, null);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(SourceOSTPath + " File does not exist this location ", pd.pd_title);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one node per path part for every folder in pstFolderList, keyed by the parts so
        /// far, each ending in the directory separator, such as A\ and A\B\; an existing key
        /// anywhere under treeNode is reused, so a folder listed after its parent attaches below
        /// it. Each folder's deepest node is ticked and stored in its treeNode, which LoadData and
        /// SaveFolderInfo read. Both branches do the same work, and the first runs it on the UI
        /// thread.
        /// </summary>
        private void PopulateTreeView(TreeNode treeNode)
        {
            if (this.buttonUpload.InvokeRequired)
                this.buttonUpload.Invoke(new MethodInvoker(() =>
                {
                    char chpath = Path.DirectorySeparatorChar;
                    foreach (pstFolder _folder in pstFolderList)
                    {
                        TreeNode mailNode = null;
                        string path = _folder.folderInfo.RetrieveFullPath();
                        string newPath = string.Empty;
                        foreach (string str in path.Split(chpath))
                        {
                            if (!String.IsNullOrEmpty(str))
                            {
                                // append the current node name to the path...
                                newPath += str + chpath;
                                int image_index = GetImageIndex(str, _folder.folderInfo.ContainerClass);
                                // find this path from the root parent
                                TreeNode[] newNodes = treeNode.Nodes.Find(newPath, true);
                                if (newNodes.Length == 0)
                                {
                                    if (mailNode == null)
                                    {
                                        mailNode = treeNode.Nodes.Add(newPath, str, image_index, image_index);
                                    }
                                    else
                                    {
                                        mailNode = mailNode.Nodes.Add(newPath, str, image_index, image_index);
                                    }
                                }
                                else
                                {
                                    mailNode = newNodes[0];
                                }
                            }
                        }
                        // Ticking raises AfterCheck, which also ticks this node's children.
                        mailNode.Checked = true;
                        _folder.treeNode = mailNode;
                    }
                    treeNode.ExpandAll();
                }));
            else
            {
                char chpath = Path.DirectorySeparatorChar;
                foreach (pstFolder _folder in pstFolderList)
                {
                    TreeNode mailNode = null;
                    string path = _folder.folderInfo.RetrieveFullPath();
                    string newPath = string.Empty;
                    foreach (string str in path.Split(chpath))
                    {
                        if (!String.IsNullOrEmpty(str))
                        {
                            // append the current node name to the path...
                            newPath += str + chpath;
                            int image_index = GetImageIndex(str, _folder.folderInfo.ContainerClass);
                            // find this path from the root parent
                            TreeNode[] newNodes = treeNode.Nodes.Find(newPath, true);
                            if (newNodes.Length == 0)
                            {
                                if (mailNode == null)
                                {
                                    mailNode = treeNode.Nodes.Add(newPath, str, image_index, image_index);
                                }
                                else
                                {
                                    mailNode = mailNode.Nodes.Add(newPath, str, image_index, image_index);
                                }
                            }
                            else
                            {
                                mailNode = newNodes[0];
                            }
                        }
                    }
                    mailNode.Checked = true;
                    _folder.treeNode = mailNode;
                }

                treeNode.ExpandAll();
            }
        }
        /// <summary>
        /// Reads the source folder tree inside the ProgressForm. Exceptions are stored in
        /// errormessage, and buttonMigrate_Click shows them after the dialog closes. The control updates
        /// are marshalled because this may run off the UI thread.
        /// </summary>
        private void ReadOSTORPSTFile(ProgressForm sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // Shown in the dialog while the file is opened and its folders are read.
                sender.SetProgress("Please wait - Reading your File");

                try
                {
                    using (PersonalStorage ost = PersonalStorage.FromFile(SourceOSTPath))
                    {
                        if (this.buttonUpload.InvokeRequired)
                            this.buttonUpload.Invoke(new MethodInvoker(() =>
                            {
                                // The tree root is keyed and labelled by the full source path.
                                RootNode = treeView1.Nodes.Add(SourceOSTPath, SourceOSTPath);
                            }));
                        else
                            RootNode = treeView1.Nodes.Add(SourceOSTPath, SourceOSTPath);
                        dbname = Path.GetFileName(SourceOSTPath);
                        // The per-file database is chosen by file name alone, and it stays open
                        // after this method for the upload and the report.
                        opendatabaseconnection(dbname);
                        // Reset before the walk so that reading again does not keep the previous
                        // file's folders.
                        pstFolderList = new List<pstFolder>();
                        GetFolderList(ost.RootFolder);
                        // The tree must exist before SnapLoadFolderInfo restores tick states into
                        // it.
                        PopulateTreeView(RootNode);
                        createTableIfNotExist(sqlite_conn, "FolderTable");
                        createTableIfNotExist(sqlite_conn, "MessageTable");
                    }
                    if (this.checkBoxLoadSnap.Checked)
                    {
                        // Runs after the storage is closed, because it needs only pstFolderList
                        // and the tree.
                        SnapLoadFolderInfo(sender);
                    }
                    sender.SetProgress("Please wait - Reading process completed");
                }
                catch (Exception ex)
                {
                    errormessage = ex.Message;
                }
            }
            catch { }
        }

        /// <summary>
        /// Restores the saved tick state of each folder of this ServiceID from FolderInfo; rows
        /// whose entry id is not in pstFolderList are ignored. The stored value is bool.ToString
        /// output, so it is lowered and compared with true. Ticking a node cascades to its children
        /// through treeView1_AfterCheck, so a child's own row, if it is read after its parent's,
        /// decides the child's final state.
        /// </summary>
        private void SnapLoadFolderInfo(ProgressForm sender)
        {
            if (pstFolderList != null && pstFolderList.Count > 0)
            {
                int i = 0;
                SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
                // ServiceID is the SERVICEID of the chosen file, set by buttonMigrate_Click before
                // reading started.
                cmd.CommandText = "select FolderEnteryID,CheckedStatus from FolderInfo where SERVICEID='" + ServiceID + "'";
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                if (sqlite_datareader.HasRows)
                {
                    DataTable dt = new DataTable();
                    dt.Load(sqlite_datareader);
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string FolderEntryID = dr.ItemArray[0].ToString();
                            string CheckedStatus = dr.ItemArray[1].ToString().ToLower();
                            pstFolder fol = GetFolderInfo(FolderEntryID);
                            if (fol != null)
                            {
                                if (this.buttonUpload.InvokeRequired)
                                    this.buttonUpload.Invoke(new MethodInvoker(() =>
                                    {
                                        try
                                        {
                                            if (CheckedStatus == "true")
                                            {
                                                if (fol.treeNode != null) fol.treeNode.Checked = true;
                                            }
                                            else
                                            {
                                                if (fol.treeNode != null) fol.treeNode.Checked = false;
                                            }
                                        }
                                        catch { }
                                        // Writes the state back unchanged and reports progress
                                        // with the folder's path.
                                        InsertOrUpdateFolderInfo(fol);
                                        sender.SetProgress(i, fol.treeNode.FullPath);
                                    }));
                                else
                                {
                                    try
                                    {
                                        if (CheckedStatus == "true")
                                        {
                                            if (fol.treeNode != null) fol.treeNode.Checked = true;
                                        }
                                        else
                                        {
                                            if (fol.treeNode != null) fol.treeNode.Checked = false;
                                        }
                                    }
                                    catch { }
                                    InsertOrUpdateFolderInfo(fol);
                                    sender.SetProgress(i, fol.treeNode.FullPath);
                                }
                                i++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ProgressForm work for buttonUpload_Click: stores each folder's current tick state in
        /// snap.db so that a later run can restore it, then advances step.
        /// </summary>
        private void SaveFolderInfo(ProgressForm sender, DoWorkEventArgs doWorkEventArgs)
        {
            if (pstFolderList != null && pstFolderList.Count > 0)
            {
                int i = 0;
                foreach (pstFolder fol in pstFolderList)
                {
                    // InsertOrUpdateFolderInfo reads treeNode.Checked, so it runs on the UI
                    // thread.
                    if (this.buttonUpload.InvokeRequired)
                        this.buttonUpload.Invoke(new MethodInvoker(() =>
                        {
                            InsertOrUpdateFolderInfo(fol);
                            sender.SetProgress(i, fol.treeNode.FullPath);
                        }));
                    else
                    {
                        InsertOrUpdateFolderInfo(fol);
                        sender.SetProgress(i, fol.treeNode.FullPath);
                    }
                    i++;
                }
            }

            // The step change goes through Invoke because this runs as the progress dialog's work.
            if (this.buttonUpload.InvokeRequired)
                this.buttonUpload.Invoke(new MethodInvoker(() =>
                {
                    step++;
                    dotNetBarTabControl1_SelectedIndexChanged(null, null);
                }));
            else
            {
                step++;
                dotNetBarTabControl1_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// Writes step back into SelectedIndex, so a tab clicked by the user is replaced by the
        /// current step, and only the wizard buttons change pages.
        /// </summary>
        private void dotNetBarTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            dotNetBarTabControl1.SelectedIndex = step;
        }

        /// <summary>
        /// Remembered files and a newly browsed file are alternatives: enabling one side disables
        /// the other.
        /// </summary>
        private void checkBoxLoadSnap_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLoadSnap.Checked)
            {
                listView2.Enabled = true;
                this.groupBox2.Enabled = false;
            }
            else
            {
                listView2.Enabled = false;
                this.groupBox2.Enabled = true;
            }
        }
        /// <summary>
        /// SERVICEID is left to SQLite; getServiceID reads it back.
        /// </summary>
        public void InsertFileInfo(string filepath, string dbname)
        {
            SQLiteCommand insertCommand = sqlite_snap_conn.CreateCommand();
            insertCommand.CommandText = "Insert into FileInfo (FilePath,FileName) Values(@FilePath,@FileName)";
            insertCommand.Parameters.AddWithValue("@FilePath", filepath ?? "");
            insertCommand.Parameters.AddWithValue("@FileName", dbname ?? "");
            insertCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Stores True or False from bool.ToString against the folder's hex entry id for ServiceID;
        /// an entry id that already exists gets an update instead of a second row. FolderPath is
        /// left empty.
        /// </summary>
        public void InsertOrUpdateFolderInfo(pstFolder fol)
        {
            if (sqlRecordCount(sqlite_snap_conn, "select * from FolderInfo where FolderEnteryID='" + fol.FolderEntryId + "'") == 0)
            {
                SQLiteCommand insertCommand = sqlite_snap_conn.CreateCommand();
                insertCommand.CommandText = "Insert into FolderInfo(SERVICEID,FolderEnteryID,CheckedStatus) Values('" + ServiceID + "','" + fol.FolderEntryId + "','" + fol.treeNode.Checked.ToString() + "')";
                insertCommand.ExecuteNonQuery();
            }
            else
            {
                SQLiteCommand upcmd = sqlite_snap_conn.CreateCommand();
                upcmd.CommandText = "update FolderInfo set CheckedStatus='" + fol.treeNode.Checked.ToString() + "' where SERVICEID='" + ServiceID + "' AND FolderEnteryID='" + fol.FolderEntryId + "'";
                upcmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Upsert of connection settings keyed by ServiceID, with every value bound as a parameter
        /// and nulls stored as empty strings.
        /// </summary>
        public void InsertOrUpdateLoginInfo(string imap_address, string username, string password, string port, string smd_security)
        {
            if (sqlRecordCount(sqlite_snap_conn, "select * from LoginInfo where SERVICEID='" + ServiceID + "'") == 0)
            {
                SQLiteCommand insertCommand = sqlite_snap_conn.CreateCommand();
                insertCommand.CommandText = "Insert into LoginInfo(SERVICEID,imap_address,username,password,port,smd_security)";
                insertCommand.CommandText += "Values(@ServiceID,@imap_address,@username,@password,@port,@smd_security)";
                insertCommand.Parameters.AddWithValue("@ServiceID", ServiceID ?? "");
                insertCommand.Parameters.AddWithValue("@imap_address", imap_address ?? "");
                insertCommand.Parameters.AddWithValue("@username", username ?? "");
                insertCommand.Parameters.AddWithValue("@password", password ?? "");
                insertCommand.Parameters.AddWithValue("@port", port ?? "");
                insertCommand.Parameters.AddWithValue("@smd_security", smd_security ?? "");
                insertCommand.ExecuteNonQuery();
            }
            else
            {
                SQLiteCommand upcmd = sqlite_snap_conn.CreateCommand();
                upcmd.CommandText = "update LoginInfo set imap_address=@imap_address,username=@username, password=@password, port=@port,smd_security=@smd_security where SERVICEID=@ServiceID";
                upcmd.Parameters.AddWithValue("@imap_address", imap_address ?? "");
                upcmd.Parameters.AddWithValue("@username", username ?? "");
                upcmd.Parameters.AddWithValue("@password", password ?? "");
                upcmd.Parameters.AddWithValue("@port", port ?? "");
                upcmd.Parameters.AddWithValue("@smd_security", smd_security ?? "");
                upcmd.Parameters.AddWithValue("@ServiceID", ServiceID ?? "");
                upcmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// ShowDialog blocks until the form's work ends or the user closes it. A cancel or an abort
        /// is reported here, and callers then check errormessage as well.
        /// </summary>
        private void StartForm(ProgressForm form)
        {
            DialogResult result = form.ShowDialog();

            if (result == DialogResult.Cancel)
            {
                System.Windows.Forms.MessageBox.Show("Operation has been cancelled");
            }
            if (result == DialogResult.Abort)
            {
                System.Windows.Forms.MessageBox.Show("Exception:" + Environment.NewLine + form.Result.Error.Message);
            }
        }
        /// <summary>
        /// Returns the SERVICEID of the FileInfo row that matches both values, the last one if
        /// several match, or an empty string when none does.
        /// </summary>
        public string getServiceID(string filepath, string dbname)
        {
            string sid = "";
            SQLiteCommand cmd = sqlite_snap_conn.CreateCommand();
            cmd.CommandText = "select SERVICEID from FileInfo where FilePath=@FilePath AND FileName=@FileName";
            cmd.Parameters.AddWithValue("@FilePath", filepath ?? "");
            cmd.Parameters.AddWithValue("@FileName", dbname ?? "");
            SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
            if (sqlite_datareader.HasRows)
            {
                DataTable dt = new DataTable();
                dt.Load(sqlite_datareader);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        sid = dr.ItemArray[0].ToString();
                    }
                }
            }
            return sid;
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            //start upload prepare
            if (pstFolderList.Count > 0 && source_connecting_thread)
            {
                // The tick states are saved first. SaveFolderInfo steps the wizard on, and so
                // does StartUploading, so the step is set back to this tab between the two.
                ProgressForm form = new ProgressForm();
                form.DoWork += SaveFolderInfo;
                StartForm(form);
                step = 1;
                StartUploading();
            }
            else
            {
                // With no folders, or while source_connecting_thread is false, the wizard steps
                // back one tab.
                System.Windows.Forms.MessageBox.Show("Please select OST/PST File - Not Found Folder List", pd.pd_title);
                step = step - 1;
                dotNetBarTabControl1_SelectedIndexChanged(null, null);
            }
        }
        /// <summary>
        /// Checked between folders in LoadData and between messages in UploadItems, so the message
        /// in progress still finishes. Set by buttonStop_Click and buttonNewProccess_Click, and
        /// cleared when LoadData starts.
        /// </summary>
        private bool stop_uploading;


        private void buttonBack_Click(object sender, EventArgs e)
        {
            step--;
            dotNetBarTabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns to step one and tells any running upload to stop before its next message.
        /// </summary>
        private void buttonNewProccess_Click(object sender, EventArgs e)
        {
            step = 0;
            stop_uploading = true;
            dotNetBarTabControl1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Rewrites the report before the form closes. LoadData has closed the file's database,
        /// so it is opened again for the report.
        /// </summary>
        private void buttonFinish_Click(object sender, EventArgs e)
        {
            opendatabaseconnection(dbname);
            GenrateReport(ServiceID);
            closedatabaseconnection();
            Close();
        }
        /// <summary>
        /// When true, GetMessageList and LoadMessagePreview stop paging and storing items.
        /// </summary>
        bool cancel_process = false;

        /// <summary>
        /// Sets every descendant to ischecked. Each assignment raises AfterCheck for that child,
        /// which repeats this for the child's own subtree. The result is always false, so the whole
        /// subtree is visited.
        /// </summary>
        private bool SetChildNodesChecked(TreeNode node, bool ischecked)
        {
            if (node.Nodes.Count == 0) return false;
            foreach (TreeNode childNode in node.Nodes)
            {
                childNode.Checked = ischecked;
                if (SetChildNodesChecked(childNode, ischecked)) return true;
            }
            return false;
        }
        /// <summary>
        /// Pushes a node's tick state down to its whole subtree with redrawing suspended. The
        /// handler runs on the UI thread, where Invoke runs the delegate at once.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.treeView1.Invoke(new MethodInvoker(() =>
            {
                this.treeView1.BeginUpdate();
            }));
            if (e.Node.Checked) SetChildNodesChecked(e.Node, true);
            else SetChildNodesChecked(e.Node, false);
            this.treeView1.Invoke(new MethodInvoker(() =>
            {
                this.treeView1.EndUpdate();
            }));
        }

        private void checkBoxCleanServer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxCleanLocal_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The current message finishes, and then both the message loop and the folder loop end.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            stop_uploading = true;
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Pages in order: source choice (0), folder tree (1) and progress (2), the values that
        /// step takes.
        /// </summary>
        private TabControls.DotNetBarTabControl dotNetBarTabControl1;
        private System.Windows.Forms.TabPage tabPageIntroduction;
        private System.Windows.Forms.CheckBox checkBoxCleanServer;
        private System.Windows.Forms.CheckBox checkBoxCleanLocal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxLoadSnap;
        /// <summary>
        /// Remembered source files from FileInfo: SERVICEID, path and file name.
        /// </summary>
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeaderSID;
        private System.Windows.Forms.ColumnHeader columnHeaderPath;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.Button buttonMigrate;
        private System.Windows.Forms.TabPage tabPageSource;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Folder tree with checkboxes; AfterCheck cascades ticks down to children.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.TabPage tabPageOption;
        /// <summary>
        /// Per-message log of the current folder, cleared by UploadItems for each folder.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelFail;
        private System.Windows.Forms.Label labelSuccess;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonNewProccess;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel progressStatus;
        /// <summary>
        /// Progress of collecting and deleting server items during cleanup.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        /// <summary>
        /// Closes both SQLite connections along with the form's components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                closedatabaseconnection();
                closedatabasesnap();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tab pages are added in the order the step field indexes, and the
        /// tree draws its icons from imageList1, whose positions GetImageIndex returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadOSTFile));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dotNetBarTabControl1 = new TabControls.DotNetBarTabControl();
            this.tabPageIntroduction = new System.Windows.Forms.TabPage();
            this.checkBoxCleanServer = new System.Windows.Forms.CheckBox();
            this.checkBoxCleanLocal = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxLoadSnap = new System.Windows.Forms.CheckBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeaderSID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.buttonMigrate = new System.Windows.Forms.Button();
            this.tabPageSource = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.tabPageOption = new System.Windows.Forms.TabPage();
            this.buttonStop = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelFail = new System.Windows.Forms.Label();
            this.labelSuccess = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonNewProccess = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.progressStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.dotNetBarTabControl1.SuspendLayout();
            this.tabPageIntroduction.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageSource.SuspendLayout();
            this.tabPageOption.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "UnRead");
            this.imageList2.Images.SetKeyName(1, "Read");
            this.imageList2.Images.SetKeyName(2, "Attachment");
            this.imageList2.Images.SetKeyName(3, "cal");
            this.imageList2.Images.SetKeyName(4, "con");
            this.imageList2.Images.SetKeyName(5, "jou");
            this.imageList2.Images.SetKeyName(6, "not");
            this.imageList2.Images.SetKeyName(7, "task");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.png");
            this.imageList1.Images.SetKeyName(1, "openfolder.png");
            this.imageList1.Images.SetKeyName(2, "INBOX.ico");
            this.imageList1.Images.SetKeyName(3, "CALENDAR.ico");
            this.imageList1.Images.SetKeyName(4, "CONTACTS.ico");
            this.imageList1.Images.SetKeyName(5, "DELETED.ico");
            this.imageList1.Images.SetKeyName(6, "DRAFT.ico");
            this.imageList1.Images.SetKeyName(7, "JOURNAL.ico");
            this.imageList1.Images.SetKeyName(8, "JUNKMAIL.ico");
            this.imageList1.Images.SetKeyName(9, "NOTES.ico");
            this.imageList1.Images.SetKeyName(10, "OUTBOX.ico");
            this.imageList1.Images.SetKeyName(11, "SEARCH.ico");
            this.imageList1.Images.SetKeyName(12, "SENTITEM.ico");
            this.imageList1.Images.SetKeyName(13, "TASK.ico");
            this.imageList1.Images.SetKeyName(14, "file icon.png");
            // 
            // dotNetBarTabControl1
            // 
            this.dotNetBarTabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.dotNetBarTabControl1.Controls.Add(this.tabPageIntroduction);
            this.dotNetBarTabControl1.Controls.Add(this.tabPageSource);
            this.dotNetBarTabControl1.Controls.Add(this.tabPageOption);
            this.dotNetBarTabControl1.ItemSize = new System.Drawing.Size(44, 156);
            this.dotNetBarTabControl1.Location = new System.Drawing.Point(4, 5);
            this.dotNetBarTabControl1.Margin = new System.Windows.Forms.Padding(10);
            this.dotNetBarTabControl1.Multiline = true;
            this.dotNetBarTabControl1.Name = "dotNetBarTabControl1";
            this.dotNetBarTabControl1.SelectedIndex = 0;
            this.dotNetBarTabControl1.ShowToolTips = true;
            this.dotNetBarTabControl1.Size = new System.Drawing.Size(752, 487);
            this.dotNetBarTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dotNetBarTabControl1.TabIndex = 1;
            this.dotNetBarTabControl1.SelectedIndexChanged += new System.EventHandler(this.dotNetBarTabControl1_SelectedIndexChanged);
            // 
            // tabPageIntroduction
            // 
            this.tabPageIntroduction.BackColor = System.Drawing.Color.Transparent;
            this.tabPageIntroduction.Controls.Add(this.checkBoxCleanServer);
            this.tabPageIntroduction.Controls.Add(this.checkBoxCleanLocal);
            this.tabPageIntroduction.Controls.Add(this.groupBox2);
            this.tabPageIntroduction.Controls.Add(this.checkBoxLoadSnap);
            this.tabPageIntroduction.Controls.Add(this.listView2);
            this.tabPageIntroduction.Controls.Add(this.buttonMigrate);
            this.tabPageIntroduction.Location = new System.Drawing.Point(160, 4);
            this.tabPageIntroduction.Name = "tabPageIntroduction";
            this.tabPageIntroduction.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIntroduction.Size = new System.Drawing.Size(588, 479);
            this.tabPageIntroduction.TabIndex = 0;
            this.tabPageIntroduction.Text = "STEP-1 :";
            // 
            // checkBoxCleanServer
            // 
            this.checkBoxCleanServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCleanServer.AutoSize = true;
            this.checkBoxCleanServer.Location = new System.Drawing.Point(392, 81);
            this.checkBoxCleanServer.Name = "checkBoxCleanServer";
            this.checkBoxCleanServer.Size = new System.Drawing.Size(184, 17);
            this.checkBoxCleanServer.TabIndex = 53;
            this.checkBoxCleanServer.Text = "Cleanup -Folder before Uploading";
            this.checkBoxCleanServer.UseVisualStyleBackColor = true;
            this.checkBoxCleanServer.CheckedChanged += new System.EventHandler(this.checkBoxCleanServer_CheckedChanged);
            // 
            // checkBoxCleanLocal
            // 
            this.checkBoxCleanLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCleanLocal.AutoSize = true;
            this.checkBoxCleanLocal.Location = new System.Drawing.Point(194, 81);
            this.checkBoxCleanLocal.Name = "checkBoxCleanLocal";
            this.checkBoxCleanLocal.Size = new System.Drawing.Size(177, 17);
            this.checkBoxCleanLocal.TabIndex = 52;
            this.checkBoxCleanLocal.Text = "Cleanup - Local Uploaded Items";
            this.checkBoxCleanLocal.UseVisualStyleBackColor = true;
            this.checkBoxCleanLocal.CheckedChanged += new System.EventHandler(this.checkBoxCleanLocal_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.buttonBrowse);
            this.groupBox2.Controls.Add(this.textBoxSource);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(579, 62);
            this.groupBox2.TabIndex = 51;
            this.groupBox2.TabStop = false;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse.ForeColor = System.Drawing.Color.Black;
            this.buttonBrowse.Location = new System.Drawing.Point(464, 27);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(106, 27);
            this.buttonBrowse.TabIndex = 48;
            this.buttonBrowse.Text = "Browse";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxSource
            // 
            this.textBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSource.Enabled = false;
            this.textBoxSource.Location = new System.Drawing.Point(9, 30);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(449, 20);
            this.textBoxSource.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.label5.Location = new System.Drawing.Point(6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(195, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Please Select PST/OST Files:";
            // 
            // checkBoxLoadSnap
            // 
            this.checkBoxLoadSnap.AutoSize = true;
            this.checkBoxLoadSnap.Location = new System.Drawing.Point(15, 81);
            this.checkBoxLoadSnap.Name = "checkBoxLoadSnap";
            this.checkBoxLoadSnap.Size = new System.Drawing.Size(129, 17);
            this.checkBoxLoadSnap.TabIndex = 50;
            this.checkBoxLoadSnap.Text = "Load old ost or pst file";
            this.checkBoxLoadSnap.UseVisualStyleBackColor = true;
            this.checkBoxLoadSnap.CheckedChanged += new System.EventHandler(this.checkBoxLoadSnap_CheckedChanged);
            // 
            // listView2
            // 
            this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSID,
            this.columnHeaderPath,
            this.columnHeaderFileName});
            this.listView2.Enabled = false;
            this.listView2.ForeColor = System.Drawing.Color.Gray;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(15, 107);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(561, 325);
            this.listView2.TabIndex = 49;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderSID
            // 
            this.columnHeaderSID.Text = "SID";
            this.columnHeaderSID.Width = 100;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = "FilePath";
            this.columnHeaderPath.Width = 245;
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "FileName";
            this.columnHeaderFileName.Width = 160;
            // 
            // buttonMigrate
            // 
            this.buttonMigrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMigrate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMigrate.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonMigrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMigrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMigrate.ForeColor = System.Drawing.Color.Black;
            this.buttonMigrate.Location = new System.Drawing.Point(445, 438);
            this.buttonMigrate.Name = "buttonMigrate";
            this.buttonMigrate.Size = new System.Drawing.Size(131, 35);
            this.buttonMigrate.TabIndex = 0;
            this.buttonMigrate.Text = "Next";
            this.buttonMigrate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMigrate.UseVisualStyleBackColor = false;
            this.buttonMigrate.Click += new System.EventHandler(this.buttonMigrate_Click);
            // 
            // tabPageSource
            // 
            this.tabPageSource.Controls.Add(this.label1);
            this.tabPageSource.Controls.Add(this.treeView1);
            this.tabPageSource.Controls.Add(this.buttonBack);
            this.tabPageSource.Controls.Add(this.buttonUpload);
            this.tabPageSource.Location = new System.Drawing.Point(160, 4);
            this.tabPageSource.Name = "tabPageSource";
            this.tabPageSource.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSource.Size = new System.Drawing.Size(588, 479);
            this.tabPageSource.TabIndex = 1;
            this.tabPageSource.Text = "STEP-2 :";
            this.tabPageSource.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Outlook OST or PST File Folder View : ";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(12, 41);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(566, 381);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBack.ForeColor = System.Drawing.Color.Black;
            this.buttonBack.Location = new System.Drawing.Point(12, 428);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(125, 39);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.Text = " Back";
            this.buttonBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpload.BackColor = System.Drawing.SystemColors.Control;
            this.buttonUpload.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.buttonUpload.ForeColor = System.Drawing.Color.Black;
            this.buttonUpload.Location = new System.Drawing.Point(453, 429);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(125, 39);
            this.buttonUpload.TabIndex = 1;
            this.buttonUpload.Text = "Next";
            this.buttonUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonUpload.UseVisualStyleBackColor = false;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // tabPageOption
            // 
            this.tabPageOption.BackColor = System.Drawing.Color.White;
            this.tabPageOption.Controls.Add(this.buttonStop);
            this.tabPageOption.Controls.Add(this.listView1);
            this.tabPageOption.Controls.Add(this.groupBox4);
            this.tabPageOption.Controls.Add(this.buttonNewProccess);
            this.tabPageOption.Controls.Add(this.buttonFinish);
            this.tabPageOption.Controls.Add(this.progressBar1);
            this.tabPageOption.ForeColor = System.Drawing.Color.Black;
            this.tabPageOption.Location = new System.Drawing.Point(160, 4);
            this.tabPageOption.Name = "tabPageOption";
            this.tabPageOption.Size = new System.Drawing.Size(588, 479);
            this.tabPageOption.TabIndex = 3;
            this.tabPageOption.Text = "STEP-3 : ";
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.ForeColor = System.Drawing.Color.Black;
            this.buttonStop.Location = new System.Drawing.Point(220, 438);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(131, 35);
            this.buttonStop.TabIndex = 17;
            this.buttonStop.Text = "Stop Uploading";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(10, 109);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(565, 321);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item#";
            this.columnHeader1.Width = 66;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Message";
            this.columnHeader2.Width = 358;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Status";
            this.columnHeader3.Width = 84;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.labelFail);
            this.groupBox4.Controls.Add(this.labelSuccess);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.labelStatus);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(10, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(565, 95);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Start Import Items Processing";
            // 
            // labelFail
            // 
            this.labelFail.AutoSize = true;
            this.labelFail.Enabled = false;
            this.labelFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFail.ForeColor = System.Drawing.Color.Black;
            this.labelFail.Location = new System.Drawing.Point(335, 53);
            this.labelFail.Name = "labelFail";
            this.labelFail.Size = new System.Drawing.Size(16, 17);
            this.labelFail.TabIndex = 16;
            this.labelFail.Text = "0";
            // 
            // labelSuccess
            // 
            this.labelSuccess.AutoSize = true;
            this.labelSuccess.Enabled = false;
            this.labelSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSuccess.ForeColor = System.Drawing.Color.Black;
            this.labelSuccess.Location = new System.Drawing.Point(149, 53);
            this.labelSuccess.Name = "labelSuccess";
            this.labelSuccess.Size = new System.Drawing.Size(16, 17);
            this.labelSuccess.TabIndex = 15;
            this.labelSuccess.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(199, 53);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(118, 17);
            this.label17.TabIndex = 14;
            this.label17.Text = "Total Fails Items :";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Enabled = false;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(9, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(134, 17);
            this.label16.TabIndex = 13;
            this.label16.Text = "Total Upload Items :";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(6, 28);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(83, 17);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "---------------";
            // 
            // buttonNewProccess
            // 
            this.buttonNewProccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewProccess.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNewProccess.Enabled = false;
            this.buttonNewProccess.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonNewProccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewProccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewProccess.ForeColor = System.Drawing.Color.Black;
            this.buttonNewProccess.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewProccess.Image")));
            this.buttonNewProccess.Location = new System.Drawing.Point(10, 438);
            this.buttonNewProccess.Name = "buttonNewProccess";
            this.buttonNewProccess.Size = new System.Drawing.Size(204, 34);
            this.buttonNewProccess.TabIndex = 2;
            this.buttonNewProccess.Text = "Upload Other Files";
            this.buttonNewProccess.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNewProccess.UseVisualStyleBackColor = false;
            this.buttonNewProccess.Click += new System.EventHandler(this.buttonNewProccess_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFinish.Enabled = false;
            this.buttonFinish.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFinish.ForeColor = System.Drawing.Color.Black;
            this.buttonFinish.Image = ((System.Drawing.Image)(resources.GetObject("buttonFinish.Image")));
            this.buttonFinish.Location = new System.Drawing.Point(472, 436);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(103, 34);
            this.buttonFinish.TabIndex = 1;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonFinish.UseVisualStyleBackColor = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(10, 121);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(565, 10);
            this.progressBar1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.progressStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 499);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(758, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // progressStatus
            // 
            this.progressStatus.BackColor = System.Drawing.Color.Transparent;
            this.progressStatus.Name = "progressStatus";
            this.progressStatus.Size = new System.Drawing.Size(92, 17);
            this.progressStatus.Text = "-----------------";
            // 
            // UploadOSTFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(758, 521);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dotNetBarTabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadOSTFile";
            this.Text = "Upload Outlook OST or PST Files";
            this.Load += new System.EventHandler(this.UploadOSTFile_Load);
            this.dotNetBarTabControl1.ResumeLayout(false);
            this.tabPageIntroduction.ResumeLayout(false);
            this.tabPageIntroduction.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageSource.ResumeLayout(false);
            this.tabPageSource.PerformLayout();
            this.tabPageOption.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
