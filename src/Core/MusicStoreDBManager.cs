/*
 * Keeps three host-database tables for playlists: playlist properties, playlist items and
 * purchased playlist items. The constructor fixes the content type to MUSIC and calls Init, which
 * creates each table from an embedded XML schema through the host IDBManager and keeps the
 * resulting DataTable with its primary key set. Add, rename and delete methods find a row by key
 * with Rows.Find, change or create it in the in-memory table, then push that one row to the host
 * with UpdateTable. Keys of the playlist and item tables include the store name from
 * MusicStoreManager.Instance.CPInfo, so that singleton must be set up before those methods run.
 */
using System;
using System.Linq;

using System.Reflection;
using System.IO;
using Stream = System.IO.Stream;
using System.Windows.Forms;

using Evvinor.Plugin.MusicStore.Models;

using Evvinor.Interface.Framework;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Database;

using Evvinor.MVVM;
using System.Data;
using System.Windows;

namespace Evvinor.Plugin.MusicStore.Core
{
   public class MusicStoreDBManager
   {
      /// <summary>
      /// CreateTable looks the new table up by this name after creating it from the schema, so the
      /// name has to agree with the table the matching embedded XML defines; otherwise the backing
      /// field stays null.
      /// </summary>
      public const string PLAYLIST_TABLE_NAME = "StreamPlaylistProperty";
      public const string PLAYLISTITEM_TABLE_NAME = "StreamPlaylistItems";
      public const string PURCHASED_PLAYLISTITEM_TABLE_NAME = "PurchasedPlaylistItems";

      /// <summary>
      /// Filled through the out parameter of CreateTable during Init; each stays null if its
      /// resource, schema load or host creation fails, and the read-only properties below then
      /// return null.
      /// </summary>
      private DataTable _playlistPropertyTable = null;
      private DataTable _playlistItemsTable = null;
      private DataTable _purchasedPlaylistItemsTable = null;

      /// <summary>
      /// Every table operation in this class goes through this host manager; the constructor sets
      /// it before calling Init.
      /// </summary>
      public IDBManager HostDBManager { get; set; }

      public string ContentsTableName { get; set; }

      public Stream SchemaXMLStream { get; set; }

      public EContentsType MyContentsType { get; set; }

      public DataTable PlaylistPropertyTable
      {
         get { return _playlistPropertyTable; }
      }

      public DataTable PlaylistItemsTable
      {
         get { return _playlistItemsTable; }
      }

      public DataTable PurchasedPlaylistItemsTable
      {
         get { return _purchasedPlaylistItemsTable; }
      }

      //////////////////////////////////////////////////////////////////////////////
      public MusicStoreDBManager(IDBManager hostDBManager)
      {
         // MyContentsType is set before Init and becomes part of playlist and item keys and of the
         // item query, so changing it later changes which rows lookups match.
         MyContentsType = EContentsType.MUSIC;
         HostDBManager = hostDBManager;
         Init();
      }

      //////////////////////////////////////////////////////////////////////////////
      protected bool CreateTable(Stream xmlStream, string tableName, out DataTable dataTable)
      {
         // Returns false, with dataTable null, when the stream is null (as
         // GetManifestResourceStream gives for an unknown resource name), when the host cannot
         // load the schema, or when table creation reports ExecuteResult.Error; any other
         // ExecuteResult counts as success.
         dataTable = null;
         if (xmlStream == null)
         {
            return false;
         }

         ExecuteResult ret = ExecuteResult.NoError;

         DBSchema dbSchema = new DBSchema();
         // The host fills dbSchema from the XML; the same schema object is used again below to set
         // the primary key.
         if (HostDBManager.LoadTableSchemaFromXML(xmlStream, ref dbSchema))
         {
            ret = HostDBManager.CreateTable(dbSchema);
            if (ret == ExecuteResult.Error)
            {
               return false;
            }
         }
         else
         {
            return false;
         }

         // A null table here also returns false, even though the create step passed.
         dataTable = HostDBManager.GetTable(tableName);
         if (dataTable == null)
         {
            return false;
         }

         // Every Rows.Find call in this class depends on this key; DataRowCollection.Find throws
         // MissingPrimaryKeyException on a table without one.
         HostDBManager.SetPrimaryKey(dataTable, dbSchema);
         return true;
      }

      /// <summary>
      /// CheckDBSchemaChanged
      /// Check DBSchema changed
      /// </summary>
      /// <param name="dbSchema"></param>
      /// <returns></returns>
      public bool CheckDBSchemaChanged(Evvinor.Interface.Database.DBSchema dbSchema)
      {
         // Reports a change only when the stored table has a column the schema does not list;
         // columns that only the schema has are not detected. Example: table columns {A, B, C}
         // against schema {A, B} gives true, while table {A, B} against schema {A, B, C} gives
         // false.
         DataTable dt = HostDBManager.GetTable(dbSchema.TableName);

         foreach (DataColumn column in dt.Columns)
         {
            if (FindColumnInSchema(column.ColumnName, dbSchema) == false)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// FindColumnInSchema
      /// Find columnName in dbSchema
      /// </summary>
      /// <param name="columnName"></param>
      /// <param name="dbSchema"></param>
      /// <returns></returns>
      private bool FindColumnInSchema(string columnName, Evvinor.Interface.Database.DBSchema dbSchema)
      {
         // Linear scan with string.Equals, which compares ordinally and case-sensitively, so
         // "songuid" does not match "SongUid".
         foreach (TableColumnInfo schema in dbSchema.columns)
         {
            if (schema.Name.Equals(columnName))
            {
               return true;
            }
         }
         return false;
      }

      //////////////////////////////////////////////////////////////////////////////
      private void CreatePlaylistTables()
      {
         // Each using block disposes its stream once CreateTable returns, so the host has to read
         // the schema during LoadTableSchemaFromXML. CreateTable's result is not checked; a failed
         // table leaves its field null and the other two are still attempted.
         using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evvinor.Plugin.MusicStore.Core.XML.PlaylistPropertyTable.xml"))
         {
            CreateTable(stream, PLAYLIST_TABLE_NAME, out _playlistPropertyTable);
         }

         using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evvinor.Plugin.MusicStore.Core.XML.PlayListItemsTable.xml"))
         {
            CreateTable(stream, PLAYLISTITEM_TABLE_NAME, out _playlistItemsTable);
         }

         using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evvinor.Plugin.MusicStore.Core.XML.PurchasedPlayListItemsTable.xml"))
         {
            CreateTable(stream, PURCHASED_PLAYLISTITEM_TABLE_NAME, out _purchasedPlaylistItemsTable);
         }
      }

      //////////////////////////////////////////////////////////////////////////////
      public void Init()
      {
         // Init only creates the tables; the constructor calls it, and it can be called again.
         CreatePlaylistTables();
      }

      /// <summary>
      /// UpdatePlaylistTable
      /// Update playlistproperty column 
      /// </summary>
      /// <returns></returns>
      public bool UpdatePlaylistTable()
      {
         // Saves the whole playlist property table, unlike the per-row UpdateTable overload used
         // by the add, rename and delete methods.
         return HostDBManager.UpdateTable(PLAYLIST_TABLE_NAME);
      }

      /// <summary>
      /// UpdateTable(string tableName)
      /// </summary>
      /// <param name="tableName"></param>
      /// <returns>bool</returns>
      public bool UpdateTable(string tableName)
      {
         return HostDBManager.UpdateTable(tableName);
      }

      //////////////////////////////////////////////////////////////////////////////
      public bool AddToPurchasedPlaylist(string filePath)
      {
         // Insert-or-update keyed by FilePath: an existing row is reused, otherwise a new one is
         // created and added. Whenever the method completes it returns true, including when
         // Rows.Add threw and the exception was only logged.
         bool addRow = false;
         DataRow row = GetPurchasedPlaylistItem(filePath);
         if (row == null)
         {
            row = PurchasedPlaylistItemsTable.NewRow();
            addRow = true;
         }

         // For an existing row this writes back the same key value, so only new rows actually
         // change here.
         row["FilePath"] = filePath;
         if (addRow)
         {
            try
            {
               PurchasedPlaylistItemsTable.Rows.Add(row);
            }
            catch (System.Exception e)
            {
               MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[## DB ##] AddToPurchasedPlaylist[Rows.Add(row)] : " + e.ToString());
            }
         }

         // The row is sent to the host both for a new row and for one that already existed.
         HostDBManager.UpdateTable(PURCHASED_PLAYLISTITEM_TABLE_NAME, row);

         return true;
      }

      public bool AddToPlaylist(IPluginPlaylist playlist, Song song)
      {
         // Returns true only when a new item row was added; if the song was already in the
         // playlist the row is rewritten and saved but the result is false, and a failed Rows.Add
         // also gives false.
         bool addRow = false;
         DataRow row = GetPlaylistItem(playlist.Name, song.SongUid);
         if (row == null)
         {
            row = PlaylistItemsTable.NewRow();
            addRow = true;
         }

         row["PlaylistName"] = playlist.Name;
         row["ContentsType"] = (int)MyContentsType;
         // These four values are the ones GetPlaylistItem passes to Rows.Find, so a song appears
         // at most once per playlist, content type and store.
         row["Store"] = MusicStoreManager.Instance.CPInfo.GetStoreName();
         row["SongUid"] = song.SongUid;

         if (addRow)
         {
            try
            {
               PlaylistItemsTable.Rows.Add(row);
            }
            catch (System.Exception e)
            {
               MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[## DB ##] AddToPlaylist[Rows.Add(row)] : " + e.ToString());
               addRow = false;
            }
         }

         HostDBManager.UpdateTable(PLAYLISTITEM_TABLE_NAME, row);
         return addRow;
      }

      private DataRow GetPurchasedPlaylistItem(string filePath)
      {
         Object[] arr = new Object[] { filePath };
         return PurchasedPlaylistItemsTable.Rows.Find(arr);
      }

      private DataRow GetPlaylistItem(string playlistName, string songID)
      {
         // Rows.Find matches the values by position against the table's PrimaryKey columns, so
         // this order has to follow the key order set from the schema.
         Object[] arr = new Object[] { playlistName, MyContentsType, MusicStoreManager.Instance.CPInfo.GetStoreName(), songID };
         return PlaylistItemsTable.Rows.Find(arr);
      }

      /// <summary>
      /// AddPlaylist(PlaylistProperty playlist)
      /// </summary>
      /// <param name="playlist"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      public bool AddPlaylist(PlaylistProperty playlist)
      {
         // Insert-or-update by title, using MyContentsType and the current store for the lookup.
         // Returns false only if Rows.Add throws; the result of the host update is not checked.
         bool addRow = false;
         DataRow playlistPropertyDataRow = GetPlaylistDataRow(playlist.Title);
         if (playlistPropertyDataRow == null)
         {
            playlistPropertyDataRow = _playlistPropertyTable.NewRow();
            addRow = true;
         }

         playlistPropertyDataRow["ContentsType"] = playlist.ContentsType;
         playlistPropertyDataRow["PlaylistType"] = playlist.PlaylistType; //플레이 타입으로.
         playlistPropertyDataRow["PlaylistName"] = playlist.Title;
         playlistPropertyDataRow["Store"] = MusicStoreManager.Instance.CPInfo.GetStoreName();

         if (addRow)
         {
            try
            {
               _playlistPropertyTable.Rows.Add(playlistPropertyDataRow);
            }
            catch (System.Exception e)
            {
               MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[## DB ##] AddPlaylist[Rows.Add(row)] : " + e.ToString());
               return false;
            }               
         }

         HostDBManager.UpdateTable(PLAYLIST_TABLE_NAME, playlistPropertyDataRow);

         return true;
      }


      /// <summary>
      /// DeletePlaylist(PlaylistProperty property)
      /// </summary>
      /// <param name="property"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      public bool DeletePlaylist(PlaylistProperty property)
      {
            // 1. DB의 playlistproperty에서 처리한다.
         DataRow playlistDataRow = GetPlaylistDataRow(property.Title, property.ContentsType);

         // The key here uses the property's own ContentsType, whereas RenamePlaylist and
         // AddPlaylist look up with MyContentsType.
         if (playlistDataRow == null)
         {
            return false;
         }
         else
         {
            // Delete only marks the row as Deleted; the host update that follows carries the
            // deletion to storage. Item rows belonging to this playlist are not removed here.
            playlistDataRow.Delete();
            return HostDBManager.UpdateTable(PLAYLIST_TABLE_NAME, playlistDataRow);
         }
      }

      /// <summary>
      /// RenamePlaylist(string oldPlaylistName, string newPlaylistName)
      /// </summary>
      /// <param name="oldPlaylistName"></param>
      /// <param name="newPlaylistName"></param>
      /// <returns></returns>
      public bool RenamePlaylist(string oldPlaylistName, string newPlaylistName)
      {
         // The property row is renamed and saved first, then the item rows; if the item step
         // throws, false is returned although the new name is already stored.
         DataRow renameDataRow = GetPlaylistDataRow(oldPlaylistName);

         if (renameDataRow == null)
         {
            return false;
         }
         else
         {
            try
            {
               // PlaylistName is part of the row's key, so after this assignment the row is found
               // by the new name.
               renameDataRow["PlaylistName"] = newPlaylistName;

               if (!HostDBManager.UpdateTable(PLAYLIST_TABLE_NAME, renameDataRow))
               {
                  return false;
               }

               // Items are still stored under the old name at this point, which is why the old
               // name is passed for their lookup.
               UpdatePlaylistItemsByRename(oldPlaylistName, newPlaylistName);
            }
            catch (Exception ex)
            {
               Console.WriteLine(ex.ToString());
               return false;
            }
            return true;
         }
      }

      /// <summary>
      /// UpdatePlaylistItemsByRename(string oldPlaylistName, string newPlaylistName)
      /// </summary>
      /// <param name="oldPlaylistName"></param>
      /// <param name="newPlaylistName"></param>
      //////////////////////////////////////////////////////////////////////////////
      private void UpdatePlaylistItemsByRename(string oldPlaylistName, string newPlaylistName)
      {
         // Queries the item rows for the old name, then for each result finds the matching row of
         // PlaylistItemsTable by key and renames it. Example: playlist "Road" with three songs
         // leads to three calls, each finding (Road, MUSIC, store, SongUid) and saving the new
         // name. count sums the per-item results.
         int count = 0;
         // CUSTOM selects the streaming item query in GetPlaylistItemsTable rather than the
         // purchased join.
         DataTable streamingTable = GetPlaylistItemsTable(oldPlaylistName, EPlaylistType.CUSTOM);
         foreach (DataRow row in streamingTable.Rows)
         {
            if (row != null)
            {
               count += UpdatePlaylistNameInItem(oldPlaylistName, newPlaylistName, row["SongUid"].ToString());
            }
         }
      }

      /// <summary>
      /// UpdatePlaylistNameInItem(string oldPlaylistName, string newPlaylistName, string uniqueID)
      /// </summary>
      /// <param name="oldPlaylistName"></param>
      /// <param name="newPlaylistName"></param>
      /// <param name="uniqueID"></param>
      /// <returns></returns>
      public int UpdatePlaylistNameInItem(string oldPlaylistName, string newPlaylistName, string uniqueID)
      {
         // Returns 1 when the row was found and the host update succeeded, 0 otherwise; a missing
         // row and a failed save both give 0.
         bool result = false;

         DataRow row = GetPlaylistItemDataRow(oldPlaylistName, MyContentsType, uniqueID);
         if (row == null)
         {
            return 0;
         }
         row["PlaylistName"] = newPlaylistName;

         result = HostDBManager.UpdateTable(PLAYLISTITEM_TABLE_NAME, row);
         if (!result)
         {
            return 0;
         }
         return 1;
      }

      /// <summary>
      /// DataRow GetPlaylistDataRow(string playlistName)
      /// Playlist table 에서 데이터를 찾는다. 
      /// </summary>
      /// <param name="playlistName"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      public DataRow GetPlaylistDataRow(string playlistName)
      {
         // Supplies MyContentsType as the content type part of the key.
         return GetPlaylistDataRow(playlistName, MyContentsType);
      }

      /// <summary>
      /// GetPlaylistDataRow
      /// </summary>
      /// <param name="playlistName"></param>
      /// <param name="type"></param>
      /// <returns></returns>
      public DataRow GetPlaylistDataRow(string playlistName, EContentsType type)
      {
         // Three-part key of name, content type and store, in primary key order.
         Object[] arr = new Object[] { playlistName, type, MusicStoreManager.Instance.CPInfo.GetStoreName() };
         return PlaylistPropertyTable.Rows.Find(arr);

      }

      /// <summary>
      /// GetPlaylistItemDataRow
      /// </summary>
      /// <param name="playlistName"></param>
      /// <param name="type"></param>
      /// <param name="songID"></param>
      /// <returns></returns>
      public DataRow GetPlaylistItemDataRow(string playlistName, EContentsType type, string songID)
      {
         Object[] arr = new Object[] { playlistName, type, MusicStoreManager.Instance.CPInfo.GetStoreName(), songID  };
         return PlaylistItemsTable.Rows.Find(arr);
      }

      /// <summary>
      /// GetPurchasedItemDataRow
      /// </summary>
      /// <returns></returns>
      public DataRow GetPurchasedItemDataRow(string path)
      {
         // Single-column key on the file path.
         Object[] arr = new Object[] { path };
         return PurchasedPlaylistItemsTable.Rows.Find(arr);
      }

      /// <summary>
      /// DeletePlaylistItem
      /// </summary>
      /// <param name="playlistName"></param>
      /// <param name="type"></param>
      /// <param name="uniqueID"></param>
      /// <returns></returns>
      public int DeletePlaylistItem(string playlistName, EPlaylistType type, string uniqueID)
      {
         // For CUSTOM the row comes from the item table by playlist, content type, store and uid;
         // for any other type uniqueID is treated as a file path in the purchased table and
         // playlistName plays no part. Returns 1 when a row was deleted and saved, otherwise 0.
         bool result = false;
         if (type == EPlaylistType.CUSTOM)
         {
            DataRow row = GetPlaylistItemDataRow(playlistName, MyContentsType, uniqueID);
            if (row == null)
            {
               return 0;
            }
            row.Delete();
            result = HostDBManager.UpdateTable(PLAYLISTITEM_TABLE_NAME, row);
         }
         else
         {
            DataRow row = GetPurchasedItemDataRow(uniqueID);
            if (row == null)
            {
               return 0;
            }
            row.Delete();
            result = HostDBManager.UpdateTable(PURCHASED_PLAYLISTITEM_TABLE_NAME, row);
         }
         if (!result)
         {
            return 0;
         }
         return 1;
      }

      public int DeletePlaylistItems(string playlistName, EPlaylistType type)
      {
         // Returns how many items were deleted and saved. Example: five rows with one failed host
         // update gives 4.
         int count = 0;

         DataTable tableForDelete = null;
         if (type == EPlaylistType.CUSTOM)
         {
            tableForDelete = GetPlaylistItemsTable(playlistName, type);

            foreach (DataRow row in tableForDelete.Rows)
            {
               if (row != null)
               {
                  count += DeletePlaylistItem(playlistName, type, row["SongUid"].ToString());
               }
            }
         }
         else
         {
            // For non-CUSTOM types each purchased item that has a matching Music row is deleted by
            // FilePath, whatever playlistName holds.
            tableForDelete = GetPurchasedPlaylistItemsTable(type);

            foreach (DataRow row in tableForDelete.Rows)
            {
               if (row != null)
               {
                  count += DeletePlaylistItem(playlistName, type, row["FilePath"].ToString());
               }
            }
         }
         return count;
      }

      /// <summary>
      /// GetPlaylistItemsTable
      /// </summary>
      /// <param name="playlistName"></param>
      /// <param name="type"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      public DataTable GetPlaylistItemsTable(string playlistName, EPlaylistType type)
      {
         // CUSTOM goes to the streaming item query; every other type returns the purchased item
         // join, which does not filter by playlist name.
         DataTable result = null;
         if (type == EPlaylistType.CUSTOM)
         {
            result = GetStreamingPlaylistItemsTable(playlistName, type);
         }
         else
         {
            result = GetPurchasedPlaylistItemsTable(type);
         }
         return result;
      }

          /// <summary>
      /// GetStreamingPlaylistItemsTable
      /// </summary>
      /// <param name="playlistName"></param>
      /// <param name="type"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      public DataTable GetStreamingPlaylistItemsTable(string playlistName, EPlaylistType type)
      {
         // The result table is named after the playlist and content type, for example
         // "Road_MUSIC".
         string tableName = playlistName + "_" + MyContentsType.ToString();
         string query = null;

         // Single quotes are doubled so the values stay inside the SQL string literals: "Rock'n"
         // becomes "Rock''n". A null store name becomes an empty string before escaping.
         playlistName = playlistName.Replace("'", "''");//문자열 처리
         string storeName = (MusicStoreManager.Instance.CPInfo.GetStoreName() ?? string.Empty).Replace("'", "''");

         // Example: for playlist "Road" and store S the query selects StreamPlaylistItems rows
         // with PlaylistName = 'Road', ContentsType equal to the int value of MyContentsType, and
         // Store = 'S'.
         query = "select * from StreamPlaylistItems where PlaylistName = '" + playlistName + "' and ContentsType = " + (int)MyContentsType + " and Store = '" + storeName + "'";
         return HostDBManager.GetQueryTable(query, tableName);
      }

      public DataTable GetPurchasedPlaylistItemsTable(EPlaylistType type)
      {
         string tableName = "PurchasedPlaylistItems_" + MyContentsType.ToString();
         string query = null;

         // Joins Music and PurchasedPlaylistItems on FilePath, so only purchased items that also
         // have a Music row are returned.
         query = "select * from  Music , PurchasedPlaylistItems where Music.FilePath = PurchasedPlaylistItems.FilePath";
         return HostDBManager.GetQueryTable(query, tableName);
      }

      /// <summary>
      /// GetNextPlayListOrder
      /// </summary>
      /// <param name="contentType"></param>
      /// <returns></returns>
      //////////////////////////////////////////////////////////////////////////////
      private int GetNextPlayListOrder(EContentsType contentType)
      {
         // Returns -1 for a value outside EContentsType and when the property table has no primary
         // key, the second case also being logged.
         if (!Enum.IsDefined(typeof(EContentsType), contentType))
         {
            return -1;
         }

         if (this._playlistPropertyTable.PrimaryKey.Length <= 0)
         {
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[## DB ##] GetNextPlayListOrder :  if (playListTable.PrimaryKey.Length <= 0)");
         }
         else
         {
            // DataTable.Compute evaluates MAX over NOrder for rows of the given content type; with
            // no matching rows it yields DBNull, whose text is empty, so the next order is 1.
            // Example: orders 1, 2 and 5 give "5" and a result of 6.
            string maxResult = _playlistPropertyTable.Compute("MAX(NOrder)", "ContentsType = " + (int)contentType).ToString();

            if (maxResult.Length == 0)
            {
               return 1;
            }
            else
            {
               return int.Parse(maxResult) + 1;
            }
         }
         return -1;
      }

      /// <summary>
      /// SetDataRowValue
      /// 주어진 테이블의 row에서 해당 columnname을 찾아 값을 변경한다.
      /// </summary>
      /// <param name="filePath"></param>
      /// <param name="columnName"></param>
      /// <param name="value"></param>
      public void SetDataRowValue(string filePath, string columnName, object value)
      {
         // Only rows of the purchased item table are changed; a null or empty path, or a path with
         // no row, leaves everything unchanged.
         if (String.IsNullOrEmpty(filePath))
         {
            return;
         }

         // Find with a single value matches because this table's key is the one FilePath column.
         DataRow updateRow = PurchasedPlaylistItemsTable.Rows.Find(filePath);

         if (updateRow != null)
         {
            // BeginEdit and EndEdit wrap the assignment so the change is committed as one edit
            // before the row is saved to the host.
            updateRow.BeginEdit();
            updateRow[columnName] = value;
            updateRow.EndEdit();

            HostDBManager.UpdateTable(PURCHASED_PLAYLISTITEM_TABLE_NAME, updateRow);
         }
      }
   }
}
