/*
 * Forwards calls from VaultConnection to the _dragnetService proxy, wrapping each one in the same
 * envelope. Every public method optionally writes "started" and "finished" lines under the
 * "connection" log class, passes its arguments to one service method unchanged, and hands back the
 * service's out and ref values. SOAP faults propagate as thrown, while a WebException is replaced
 * by a plain Exception whose message comes from GetNoServerMessage. Most methods return the
 * service's integer result. Several never assign rc and so return 0 after any call that completes,
 * and IsBugIDValid returns the service's bool.
 */
using System;
using System.Net;
using System.Reflection;
using System.Web.Services;
using System.Web.Services.Protocols;
using VaultLib;
using MantisLib;
namespace VaultClientNetLib
{
    public partial class VaultConnection
    {
        /// <summary>
        /// Fetches the saved queries for project pid. The queries array goes in by ref, so the
        /// service call may read the caller's array and replace it with its reply. rc is never
        /// reassigned here, so this method returns 0 whenever no exception escapes.
        /// </summary>
        public int ListSavedQueries2(int pid, ref SavedQuery2[] queries)
        {
            // rc holds the value handed back on normal completion; it stays 0 unless the service
            // call assigns it.
            int rc = 0;
            // methodName also acts as the "logging was on at start" flag. It stays null when the
            // connection log class is disabled, and the finally block checks it, so a finished
            // line is written only if a started line was, even if logging is switched on mid-call.
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                // The reflection lookup is paid for only when logging is enabled. For example,
                // with logging on this yields "ListSavedQueries2", so the log shows
                // "ListSavedQueries2 started." followed by "ListSavedQueries2 finished."
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            // Every method in this file uses the same catch chain: only WebException is rewritten,
            // and everything else propagates exactly as thrown.
            try
            {
              
                _dragnetService.ListSavedQueries2(pid, ref queries);
                  
            }
            catch (SoapHeaderException)
            {
                // SoapHeaderException derives from SoapException, so it must be caught first. A
                // bare throw keeps the original stack trace and exception type for callers that
                // handle header faults separately.
                throw;
            }
            catch (SoapException)
            {
                // Server-side SOAP faults pass through unchanged, so callers can still read the
                // fault code and detail.
                throw;
            }
            catch (WebException e)
            {
                // A WebException is replaced by a new Exception that carries only the text from
                // GetNoServerMessage. The caller therefore sees a plain Exception rather than a
                // WebException, and the original is not attached as an inner exception.
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                // Any other exception, such as one raised inside the proxy before a request is
                // sent, is rethrown with its type and stack intact.
                throw;
            }
            finally
            {
                // The finally block runs on success and on every exception path. Whenever a
                // started line was logged, a finished line follows, even when the call fails.
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            // This line is reached only if the service call returned normally, so the value is
            // always the initial 0.
            return rc;
        }


        /// <summary>
        /// Reads the list of item relationship types into types. rc is never reassigned here, so
        /// the method returns 0 after a successful call.
        /// </summary>
        public int ListDragnetRelationshipTypes(out MantisRelationshipType[] types)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {                
                     // The service call assigns the out parameter directly. If the call throws,
                     // the method exits by exception, so the definite-assignment rule for out
                     // parameters still holds.
                     _dragnetService.ListItemRelationshipTypes(out types);
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Adds relationship to item nItemid through the service. No argument is checked here, and
        /// the method returns 0 once the call completes without throwing.
        /// </summary>
        public int AddDragnetItemRelationship(int nItemid, MantisItemRelationship relationship)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
              
                    // Failure is reported only through exceptions: SOAP faults are rethrown as
                    // they are, and network errors are rewrapped with the GetNoServerMessage text.
                    _dragnetService.AddItemRelationship(nItemid, relationship);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Removes relationship from item nItemid. It takes the same arguments and uses the same
        /// envelope as AddDragnetItemRelationship, and it returns 0 once the service call
        /// completes.
        /// </summary>
        public int DeleteDragnetItemRelationship(int nItemid, MantisItemRelationship relationship)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // nItemid and relationship are forwarded unchanged; the service's own result,
                    // if any, is not captured.
                    _dragnetService.DeleteItemRelationship(nItemid, relationship);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists item types. Unlike the relationship methods above, it returns the integer that
        /// ListTypes produces, so callers see the service's own code.
        /// </summary>
        public int ListDragnetTypes(out MantisItemType[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // If ListTypes throws, rc keeps its initial 0, but that value is never
                    // returned because the exception propagates past the return.
                    rc = _dragnetService.ListTypes(out vals);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists the categories of project pid and returns ListCategories' integer result.
        /// </summary>
        public int ListDragnetCategories(int pid, out MantisCategory[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // pid is passed straight through. There is no range check here, so a zero or
                    // negative id reaches the service as given.
                    rc = _dragnetService.ListCategories(pid, out vals);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists the milestones of project pid. It has the same shape as ListDragnetCategories and
        /// returns the service's integer result.
        /// </summary>
        public int ListDragnetMilestones(int pid, out MantisMilestone[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // vals is assigned only by this call; on an exception the caller gets no
                    // array.
                    rc = _dragnetService.ListMilestones(pid, out vals);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Lists platforms. Unlike categories, milestones and users, this takes no project id.
        /// </summary>
        public int ListDragnetPlatforms(out MantisPlatform[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // Both rc and vals come from the one service call.
                    rc = _dragnetService.ListPlatforms(out vals);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists the users of project pid and returns ListUsers' integer result.
        /// </summary>
        public int ListDragnetUsers(int pid, out MantisUser[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // pid is forwarded unchanged, so the service alone decides which users it
                    // returns.
                    rc = _dragnetService.ListUsers(pid, out vals);
                   
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Lists time units and returns the service's integer result.
        /// </summary>
        public int ListDragnetTimeUnits(out MantisTimeUnit[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // On an exception vals is never handed back, because the method exits by
                    // throwing.
                    rc = _dragnetService.ListTimeUnits(out vals);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists time log types and returns the service's integer result.
        /// </summary>
        public int ListDragnetTimeLogTypes(out MantisTimeLogType[] vals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // vals is assigned only if ListTimeLogTypes returns normally.
                    rc = _dragnetService.ListTimeLogTypes(out vals);
                   
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Fetches both time units and time log types in one service round trip, instead of calling
        /// ListDragnetTimeUnits and ListDragnetTimeLogTypes one after the other.
        /// </summary>
        public int ListDragnetTimeUnitsAndTimeLogTypes(out MantisTimeUnit[] arTimeUnits, out MantisTimeLogType[] arTimeLogTypes)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // Both out arrays and rc come from the same call. If it throws, neither array
                    // reaches the caller.
                    rc = _dragnetService.ListTimeUnitsAndTimeLogTypes(out arTimeUnits, out arTimeLogTypes);
                   
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Lists priority values and returns ListPriorities' integer result.
        /// </summary>
        public int ListDragnetPriorities(out MantisPriority[] priorityVals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // priorityVals is filled solely by the service.
                    rc = _dragnetService.ListPriorities(out priorityVals);
                   
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists status values by calling the service method ListStatusValues, and returns its
        /// integer result.
        /// </summary>
        public int ListDragnetStatuses(out MantisStatus[] statusVals)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // statusVals is assigned by the service call; on an exception the caller
                    // receives nothing.
                    rc = _dragnetService.ListStatusValues(out statusVals);
                   
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }


        /// <summary>
        /// Gets the open item tags of project projID. bOrderFlatAlpha and pageby are forwarded
        /// unchanged, and the result is a jagged array whose shape is decided by the service.
        /// </summary>
        public int GetDragnetOpenItemTags(int projID, bool bOrderFlatAlpha, int pageby, out CloudItem[][] items)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // All three inputs pass through without checks, and rc takes the service's
                    // integer result.
                    rc = _dragnetService.GetOpenItemTags(projID,bOrderFlatAlpha,pageby, out items);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Runs saved query qid. sq goes in by ref so the service may update or replace it, and
        /// items and clouds both come back from the same call. sendDetails is forwarded as given.
        /// </summary>
        public int RunSavedDragnetQuery2(int qid, bool sendDetails, ref SavedQuery2 sq, out MantisItemExpanded[] items, out CloudColl clouds)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // rc, sq, items and clouds are all set by this one call; if it throws, the
                    // caller's sq reference is left as it was before the call.
                    rc = _dragnetService.RunSavedQuery2(qid, sendDetails, ref sq, out items,out clouds);
                
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Works like RunSavedDragnetQuery2, but takes the SavedQuery type and calls the service's
        /// RunSavedQuery.
        /// </summary>
        public int RunSavedDragnetQuery(int qid, bool sendDetails,ref SavedQuery sq, out MantisItemExpanded[] items, out CloudColl clouds)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // The arguments are forwarded in the same order they are received, with sq
                    // passed by ref.
                    rc = _dragnetService.RunSavedQuery(qid, sendDetails,ref sq, out items,out clouds);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }


        /// <summary>
        /// Runs the filter qf directly instead of a stored query, returning the matching items,
        /// clouds and the service's integer result.
        /// </summary>
        public int QueryDragnetItems(MantisItemQueryFilter qf, bool sendDetails, out MantisItemExpanded[] items, out CloudColl clouds)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // qf is sent as given; no null or content check is made here.
                    rc = _dragnetService.QueryItems(qf, sendDetails, out items,out clouds);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Lists changesets for object nObjID in repository nRepid, passing strCommentText along.
        /// rc is never reassigned here, so the method returns 0 once the call completes.
        /// </summary>
        public int ListLastVaultChangesets(int nRepid, Int64 nObjID, string strCommentText, out MantisVaultHistoryItem[] hItems)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // Only hItems carries the result back; any value the service returns is not
                    // captured.
                    _dragnetService.ListLastVaultChangesets(nRepid, nObjID, strCommentText, out hItems);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Links transaction nTxID in repository nRepID to item nItemID, with strDescription. rc is
        /// never reassigned here, so it returns 0 once the call completes without throwing.
        /// </summary>
        public int AssociateVaultChangeset(int nRepID, int nItemID, Int64 nTxID, String strDescription)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // All four arguments are forwarded unchanged. nTxID is a 64-bit value and is
                    // passed at full width.
                    _dragnetService.AssociateVaultChangeset(nRepID, nItemID, nTxID, strDescription);
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        /// <summary>
        /// Works like QueryDragnetItems, but takes the MantisItemQueryFilter2 type and also
        /// forwards nRows to the service's QueryItems2.
        /// </summary>
        public int QueryDragnetItems2(MantisItemQueryFilter2 qf, bool sendDetails, Int32 nRows, out MantisItemExpanded[] items, out CloudColl clouds)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
                
                    // nRows is passed as given, so zero or negative values reach the service
                    // unchanged.
                    rc = _dragnetService.QueryItems2(qf, sendDetails, nRows, out items,out clouds);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }


        #region Dragnet Webserivces

        /// <summary>
        /// Asks the service whether item id is valid. An unreachable server does not produce false:
        /// it raises the wrapped Exception from the WebException catch.
        /// </summary>
        public bool IsBugIDValid(Int32 id)
        {
            // The false default is never returned on its own. Either the service's answer
            // overwrites it, or an exception leaves the method.
            bool rc = false;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // The result is exactly what IsItemIDValid returns; no local check is made on
                    // id.
                    rc = _dragnetService.IsItemIDValid(id);
                 
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Sends the items in mItems to the service in one call and returns its integer result.
        /// </summary>
        public int ModifyDragnetItems(System.Collections.Generic.List<MantisItem> mItems)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // List.ToArray copies the items into a new array for the call. If mItems is
                    // null, the resulting NullReferenceException is rethrown by the general catch,
                    // and the finished line is still logged.
                    rc = _dragnetService.ModifyItems(mItems.ToArray());
                    
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }

        /// <summary>
        /// Sends the batch of property changes in listItems, together with the comment mic, to the
        /// service and returns its integer result.
        /// </summary>
        public int BatchModifyDragnetItemProperties(ref System.Collections.Generic.List<MantisBatchModifyItemProperties> listItems, MantisItemComment mic)
        {
            int rc = 0;
            string methodName = null;
            if (SimpleLogger.Log.IsClassEnabled("connection"))
            {
                methodName = MethodBase.GetCurrentMethod().Name;
                SimpleLogger.Log.WriteLine("connection", "{0} started.", methodName);
            }
            try
            {
               
                    // listItems is passed by ref, so after this call the caller's variable may
                    // refer to a list supplied by the service rather than the one it passed in.
                    rc = _dragnetService.BatchModifyItemProperties(ref listItems, mic);
               
            }
            catch (SoapHeaderException)
            {
                throw;
            }
            catch (SoapException)
            {
                throw;
            }
            catch (WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                if (methodName != null)
                {
                    SimpleLogger.Log.WriteLine("connection", "{0} finished.", methodName);
                }
            }
            return rc;
        }
        #endregion
    }
}
