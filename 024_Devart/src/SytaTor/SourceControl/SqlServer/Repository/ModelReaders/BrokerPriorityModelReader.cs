/*
 * Reads Service Broker conversation priorities with the names of their contract and local service,
 * ordered by contract id. Read fills an SqlBrokerPriorityModel with the remote service and
 * priority level, adds references for the contract and the local service when they exist, and only
 * then passes the model to the inherited Read.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class BrokerPriorityModelReader : fG3P
    {
 public BrokerPriorityModelReader() : base("BrokerPriority") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!this.pGVG()) throw new NotSupportedException();
return
 @"SELECT
  cp.name,
  cp.remote_service_name,
  cp.priority,
  sc.name AS contract_name,
  s.name AS local_service_name
FROM sys.conversation_priorities AS cp
LEFT JOIN sys.service_contracts AS sc
  ON sc.service_contract_id = cp.service_contract_id
LEFT JOIN sys.services AS s
  ON s.service_id = cp.local_service_id
WHERE cp.priority_id > 65535
ORDER BY cp.service_contract_id";
 }

 public override void Read(IDataReader d) 
 {
 var priority = new SqlBrokerPriorityModel(new ObjectModelName(this.Context.NameConverter), this.oGBa());
 // Contract, local service and remote service names come from left joins or nullable columns and
 // may be DBNull; they become null, and a null or empty name adds no reference.
 var contractName = d.IsDBNull(d.GetOrdinal("contract_name")) ? null : d.GetString(d.GetOrdinal("contract_name"));
 var localServiceName = d.IsDBNull(d.GetOrdinal("local_service_name")) ? null : d.GetString(d.GetOrdinal("local_service_name"));
 priority.RemoteService = d.IsDBNull(d.GetOrdinal("remote_service_name")) ? null : d.GetString(d.GetOrdinal("remote_service_name"));
 priority.PriorityLevel = d.GetInt32(d.GetOrdinal("priority"));
 if (!string.IsNullOrEmpty(contractName))
 {
 // References here are made by name alone, with no schema, unlike the rule and default references
 // built with hGBe in the alias type reader.
 priority.AddReference(this.EGBZ(contractName, DbObjectType.Contract, (DbObjectReferenceType)514));
 }

 if (!string.IsNullOrEmpty(localServiceName))
 {
 priority.AddReference(this.EGBZ(localServiceName, DbObjectType.Service, (DbObjectReferenceType)515));
 }

 this.Read(priority, d);
 }
 }
}
