/*
 * A results row that wraps one IFindObjectResult for the grid and the context commands. Display
 * values come straight from the result, with its Owner standing as the database. Services come
 * from the container of the result's connection: IDbObjectFindProvider gives the type group,
 * IDbObjectProvider turns the result into an IDbObject, and IOpenDocumentProvider opens it. Every
 * lookup returns null or does nothing when the connection or the service is missing.
 */
using System;
using System.Data;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.UI;
using phch8RPCUNCST1OPvMP;

namespace Search.Models
{
 /// <summary>
 /// A row of the search results: an object found, shown with its type's image, its schema and
 /// database; navigation opens the object (through the provider's IDbObjectProvider).
 /// </summary>
 internal abstract class SearchItem : IDatabaseObjectItem
 {
  private readonly IFindObjectResult result;
  private readonly ImagedValue name;

  protected SearchItem(IFindObjectResult result)
  {
   this.result = result;
   // The name and its type's image are fixed once, at construction.
   name = new ImagedValue(result.Name, SytaTorUtils.GetImageByType(result.ObjectType));
  }

  public ImagedValue Name { get { return name; } }

  public string Schema { get { return result.Schema; } }

  /// <summary>
  /// The result's Owner is what the row shows and compares as its database.
  /// </summary>
  public string Database { get { return result.Owner; } }

  /// <summary>
  /// The group of the type, as the results group by it.
  /// </summary>
  public string DisplayObjectType
  {
   get
   {
    // Falls back to the raw ObjectType when there is no connection or no registered find provider.
    // Otherwise the type's group name is mapped to its display name.
    IDbObjectFindProvider provider = GetFindProvider();
    return provider != null ? provider.GetDisplayGroupNameByType(provider.GetTypeGroupName(result.ObjectType)) : result.ObjectType;
   }
  }

  public string ObjectType { get { return result.ObjectType; } }

  public int Position { get; set; }

  protected IFindObjectResult Result { get { return result; } }

  public bool IsSameObject(IDatabaseObjectItem item)
  {
   // A null item never matches. Database, schema and name compare ignoring case, but the type
   // compares exactly, so dbo.Orders and DBO.orders match only if both types are spelled alike.
   return item != null
    && string.Equals(item.Database, Database, StringComparison.OrdinalIgnoreCase)
    && string.Equals(item.Schema, Schema, StringComparison.OrdinalIgnoreCase)
    && string.Equals(item.Name != null ? item.Name.Value : null, name.Value, StringComparison.OrdinalIgnoreCase)
    && string.Equals(item.ObjectType, ObjectType, StringComparison.Ordinal);
  }

  /// <summary>
  /// Opens the object in a document of its database.
  /// </summary>
  public void Navigate()
  {
   Open();
  }

  /// <summary>
  /// NavigateToSource and Edit do exactly what Navigate does.
  /// </summary>
  public void NavigateToSource()
  {
   Open();
  }

  public void Edit()
  {
   Open();
  }

  /// <summary>
  /// Drops the object on the server; false when it cannot be dropped.
  /// </summary>
  public bool Drop()
  {
   IDbObject dbObject = GetDbObject();
   // No IDbObject, because there is no connection or no IDbObjectProvider, means there is nothing
   // to drop.
   if (dbObject == null)
   {
    return false;
   }
   // Only NotSupportedException is turned into false. Any other failure of DeleteObject reaches
   // the caller.
   try
   {
    result.ConnectionSupport.Hierarchy.DeleteObject(dbObject, false);
    return true;
   }
   catch (NotSupportedException)
   {
    return false;
   }
  }

  public string GetFullName()
  {
   return result.FullName;
  }

  public IDbObject GetDbObject()
  {
   IDataConnectionSupport connection = result.ConnectionSupport;
   if (connection == null)
   {
    return null;
   }
   IIocContainer container = ServiceManager.GetContainer(connection.Provider);
   // Null when the provider's container has no IDbObjectProvider registered.
   return container.IsRegistered<IDbObjectProvider>() ? container.Resolve<IDbObjectProvider>().GetDbObject(connection, result) : null;
  }

  /// <summary>
  /// The object's properties as name and value rows.
  /// </summary>
  public DataTable GetDetailsTable()
  {
   // The four base rows are always added first, in this order.
   DataTable table = new DataTable("Details");
   table.Columns.Add("Name", typeof(string));
   table.Columns.Add("Value", typeof(string));
   table.Rows.Add("Name", result.Name);
   table.Rows.Add("Type", result.ObjectType);
   table.Rows.Add("Schema", result.Schema);
   table.Rows.Add("Database", result.Owner);
   // Parent and Found in are added only when the result has them, so the table has four to six
   // rows.
   if (!string.IsNullOrEmpty(result.ParentName))
   {
    table.Rows.Add("Parent", result.ParentName);
   }
   if (!string.IsNullOrEmpty(result.FoundText))
   {
    table.Rows.Add("Found in", result.FoundText);
   }
   return table;
  }

  private IDbObjectFindProvider GetFindProvider()
  {
   IDataConnectionSupport connection = result.ConnectionSupport;
   if (connection == null)
   {
    return null;
   }
   IIocContainer container = ServiceManager.GetContainer(connection.Provider);
   return container.IsRegistered<IDbObjectFindProvider>() ? container.Resolve<IDbObjectFindProvider>() : null;
  }

  private void Open()
  {
   IDataConnectionSupport connection = result.ConnectionSupport;
   IDbObject dbObject = GetDbObject();
   // Opening needs both the connection and the object; without either, nothing happens.
   if (connection == null || dbObject == null)
   {
    return;
   }
   IIocContainer container = ServiceManager.GetContainer(connection.Provider);
   if (container.IsRegistered<IOpenDocumentProvider>())
   {
    // The document opens with the result's Owner as its database. The returned task is not
    // awaited, so Open does not wait for it.
    container.Resolve<IOpenDocumentProvider>().OpenSqlDocumentAsync(dbObject, connection.DataConnectionModel, result.Owner);
   }
  }
 }
}
