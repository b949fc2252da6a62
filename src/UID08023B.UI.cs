/*
 * Drives the UID08023B page. OnInit has the UID08023BV view read the request, then copies its
 * database name, event arguments, view status and logon id into this action and the UID08023BM
 * model. Process opens a writeable StreamContext, shares it with the model and calls base.Process,
 * rolling back on any exception and closing the context in every case. Each On* override passes
 * the view's entity through one model call. It shows the returned entity only on success (no
 * exceptions, or a "Verified" status for retrieve) and always copies the returned exceptions to
 * the view. Render then writes the view out.
 */
namespace Ixlelin.UserPanel
{
    using Dot.StreamObject;
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.UI;
    using Ixlelin.Framework.Util;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;
    
    public class UID08023BUI : BaseAction
    {
        /// <summary>
        /// Hides the base constant with new. Every ZZTrace call in this class tags its output with
        /// this value.
        /// </summary>
        private new const string ZFILE_NAME = "UID08023BC";
        
        private const string IXLELIN_EDITION = "MIN";
        
        #region Deklarasi Object UID08023BM
        /// <summary>
        /// One instance is shared by OnRetrieve and OnUserDef, and each sets UDEF_CODE itself
        /// before calling the model.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        private UID08023BM _UID08023BM = new UID08023BM();
        #endregion Deklarasi Object UID08023BM
        
        #region Deklarasi Object UID08023BV
        private WebLookup objWebLookup = new WebLookup();
        
        private WebOption objWebOption = new WebOption();

        /// <summary>
        /// Only the ACTIVETAB retrieve touches it, restoring VIEW_STATUS from the panel store.
        /// </summary>
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        
        private ZZCaptions _Captions = new ZZCaptions();
        private UID08023BV _UID08023BV = new UID08023BV();
        #endregion Deklarasi Object UID08023BV
        
        public UID08023BUI()
        {
        }
        
        /// <summary>
        /// Fills the view entity's key values according to cDefined_Code and asks the model for the
        /// matching record. The result replaces the view entity only when the model marks it
        /// "Verified". For any other code, such as the "NEXT" sent by OnDelete, none of the
        /// branches runs and only the DN_NO step precedes the model call.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            #region Proses Retrieve
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID08023BE objUID08023BE = _UID08023BV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                // A non-empty ZZWebOption names the column to search, the marker
                // ZZLOOKUP_ANY_COLUMN selects the fixed column list, and an empty one searches
                // DN_DT. The search text and column are also saved in ZZPanels under UID08023B so
                // the ACTIVETAB branch can restore them.
                if (_UID08023BV.ZZWebOption != "")
                {
                    // Start Modify 23/08/2015
                    if (_UID08023BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID08023BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID08023BV.ZZWebOption;
                        _UID08023BV.ZZPanels["UID08023B", "lookup"] = _UID08023BV.ZZLookup;
                        _UID08023BV.ZZPanels["UID08023B", "column"] = _UID08023BV.ZZWebOption;
                    }
                    else
                    {
                        // Each entry starts with ';', so the result also begins with a separator:
                        // ";DNRDTLM.DN_NO;DNRDTLM.DN_DT;…", thirteen table.column names in all.
                        string cLookupColumns = "";
                        cLookupColumns += ";DNRDTLM.DN_NO";
                        cLookupColumns += ";DNRDTLM.DN_DT";
                        cLookupColumns += ";DNRDTLM.TRANS_DO_DT";
                        cLookupColumns += ";DNRDTLM.TRANS_DO_NO";
                        cLookupColumns += ";DNRDTLM.TRANS_SO_DT";
                        cLookupColumns += ";DNRDTLM.TRANS_SO_NO";
                        cLookupColumns += ";DNRDTLM.ITEM_NO";
                        cLookupColumns += ";DNRDTLM.UOM_CODE";
                        cLookupColumns += ";DNRDTLM.TRANS_UDFX1";
                        cLookupColumns += ";DNRDTLM.TRANS_UDFX3";
                        cLookupColumns += ";DNRDTLM.TRANS_UDFX4";
                        cLookupColumns += ";DNRDTLM.TRANS_REFX_NO";
                        cLookupColumns += ";DNRDTLM.TRANS_RMK";
                        // Start Modify 03/05/2016
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID08023BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumns;
                        _UID08023BV.ZZPanels["UID08023B", "lookup"] = _UID08023BV.ZZLookup;
                        // The panel stores the marker, not the built list, so ACTIVETAB restores
                        // ZZLOOKUP_ANY_COLUMN into ZZWebOption and the list is rebuilt on the next
                        // lookup.
                        _UID08023BV.ZZPanels["UID08023B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                        // End Modify 03/05/2016
                    }
                    // End Modify 23/08/2015
                }
                else
                {
                    // Start Modify 23/08/2015
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID08023BV.ZZLookup;
                    // The model is told to search DN_DT, but the panel saves the empty
                    // ZZWebOption. A restored tab therefore comes back with an empty option and
                    // lands in this branch again.
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "DN_DT";
                    _UID08023BV.ZZPanels["UID08023B", "lookup"] = _UID08023BV.ZZLookup;
                    _UID08023BV.ZZPanels["UID08023B", "column"] = _UID08023BV.ZZWebOption;
                    // End Modify 23/08/2015
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into key=value pairs on '|' and '=', with DecodeBase64 set.
                // Only the DN_DT entry is read; for example, a pair DN_DT=X sets DN_DT to "X".
                Spliter objSpliter = new Spliter(_UID08023BV.ZZEventOpts);
                objSpliter.Separator = '|';
                objSpliter.Separatorb = '=';
                objSpliter.DecodeBase64 = true;
                objSpliter.Split();
                objUID08023BE.DN_DT = objSpliter["DN_DT"];
            }
            // Start Add 20/08/2015
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column, stage and view status that earlier lookups
                // saved under UID08023B. This lets a tab switch repeat the previous search.
                _UID08023BV.ZZLookup = _UID08023BV.ZZPanels["UID08023B", "lookup"];
                _UID08023BV.ZZWebOption = _UID08023BV.ZZPanels["UID08023B", "column"];
                // Start Add 13/10/2015
                _UID08023BV.ZZEventStage = _UID08023BV.ZZPanels["UID08023B", "stage"];
                // End Add 13/10/2015
                oWebWxfPanel.VIEW_STATUS = _UID08023BV.ZZPanels.getVContexts("UID08023B", "view_status");
                objUID08023BE.DN_NO = _UID08023BV.ZZPanels["UID08023A", "XDN_NO"];
            }
            // End Add 20/08/2015

            // Start Modify 30/03/2018
            objUID08023BE.DN_NO = _UID08023BV.ZZPanels["UID08023A", "XDN_NO"];
            // End Modify 30/03/2018

            // Start Add 21/02/2018
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // End Add 21/02/2018

            UID08023BE objEntity = _UID08023BM.Retrieves(_XEventArgs, objUID08023BE);

            // Start Add 21/02/2018
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            // Trace output only. It logs each exception's Name, Logistic and Refx, then the count,
            // and changes nothing.
            foreach (LogisticException objException in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objEntity.DN_DT);
            // End Add 21/02/2018

            // Start Modify 19/11/2015
            if (cDefined_Code == "LOOKUP")
            {
                // Only a "Verified" result replaces the view entity and copies the event status
                // and stage into the view. The LOOKUP branch and the other branch do the same
                // thing here.
                if (objEntity.DATA_STATUS_CODE == "Verified")
                {
                    // Start Add 01/12/2015
                    // Start Modify 12/12/2015
                    _UID08023BV.Entity = objEntity;
                    // End Modify 12/12/2015
                    _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                    _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
                    // End Add 01/12/2015
                }
            }
            else
            {
                if (objEntity.DATA_STATUS_CODE == "Verified")
                {
                    // Start Modify 01/12/2015
                    _UID08023BV.Entity = objEntity;
                    _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                    _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
                    // End Add 01/12/2015
                }
            }
            // End Modify 19/11/2015
            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Retrieve
        }

        /// <summary>
        /// Asks the model to fill default values into the view entity. With no exceptions it
        /// commits and shows the result; otherwise nothing is committed and the view keeps its old
        /// entity, though its exceptions are still replaced.
        /// </summary>
        public override void OnDefault()
        {
            #region Proses Default
            UID08023BE objEntity = _UID08023BM.Default(_UID08023BV.Entity);
            // An empty exception list is the only success test here. DATA_STATUS_CODE is not
            // checked, unlike in OnRetrieve.
            if (objEntity.Exceptions.Count == 0)
            {
                // Commits the context opened in Process. When exceptions exist there is no commit,
                // and Process's finally block closes the context without one.
                Trans.Commit();
                _UID08023BV.Entity = objEntity;
                _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
            }

            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Default
        }
        
        /// <summary>
        /// Same commit-on-no-exceptions pattern as OnDefault, with the model's Update and extra
        /// trace output.
        /// </summary>
        public override void OnUpdate()
        {
            #region Proses Update
            UID08023BE objEntity = _UID08023BM.Update(_UID08023BV.Entity);
            // Start Add 21/02/2018
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            foreach (LogisticException objException in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity.Exceptions.Count);
            // End Add 21/02/2018
            if (objEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023BV.Entity = objEntity;
                _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
            }

            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Update
        }
        
        /// <summary>
        /// Same pattern as OnUpdate, using the model's AddNew.
        /// </summary>
        public override void OnAddNew()
        {
            #region Proses Addnew
            UID08023BE objEntity = _UID08023BM.AddNew(_UID08023BV.Entity);
            // Start Add 21/02/2018
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objEntity.DATA_STATUS_CODE);
            foreach (LogisticException objException in objEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objEntity.Exceptions.Count);
            // End Add 21/02/2018
            if (objEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023BV.Entity = objEntity;
                _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
            }

            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Addnew
        }
        
        /// <summary>
        /// After a successful delete, the shown entity is not taken from the delete result.
        /// OnRetrieve("NEXT") loads one instead, after the commit, with DN_NO taken from UID08023A.
        /// </summary>
        public override void OnDelete()
        {
            #region Proses Delete
            UID08023BE objEntity = _UID08023BM.Delete(_UID08023BV.Entity);
            if (objEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                // Start Modify 15/03/2016
                OnRetrieve("NEXT");
                _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
                // End Modify 15/03/2016
            }

            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Delete
        }
        
        /// <summary>
        /// Runs a custom action through the model. The sender and the current view status tell the
        /// model where the call came from. Like the other handlers, it commits only when the model
        /// reports no exceptions.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            #region Proses Userdefine
            // These four values overwrite the shared _XEventArgs. STATUS_CODE is the view status
            // from before this action, because the view status becomes ZZEventStatus only after a
            // commit.
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID08023BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID08023B";
            UID08023BE objEntity = _UID08023BM.UserDefine(_XEventArgs, _UID08023BV.Entity);
            // Start Modify 11/01/2016
            if (objEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID08023BV.Entity = objEntity;
                _UID08023BV.ZZVIEW_STATUS_CODE = _UID08023BV.ZZEventStatus;
                _UID08023BV.ZZVIEW_STAGEU_CODE = _UID08023BV.ZZEventStage;
                // Logged only on success, as "action,defined".
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            // End Modify 11/01/2016
            // Start Add 24/02/2018
            _UID08023BV.Exceptions = objEntity.Exceptions;
            // End Add 24/02/2018
            #endregion Proses Userdefine
        }
        
        /// <summary>
        /// Opens a writeable context and binds it to the model before base.Process dispatches the
        /// action. Any exception is added to the view's exceptions so the page reports it, and the
        /// writes are rolled back.
        /// </summary>
        public override void Process()
        {
            #region Process Model
            try
            {
                // A new context is built on each Process call from the DbName set in OnInit. The
                // model gets the same instance, so its writes and this class's Commit calls act on
                // one context.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID08023BM.Trans = Trans;
                _UID08023BM.ZZLiveBlock = _UID08023BV.ZZLiveBlock;
                // Runs after the context and ZZLiveBlock have both been handed to the model, and
                // before base.Process.
                _UID08023BM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException ex)
            {
                // A LogisticException reaches the view as thrown. Any other exception is wrapped
                // as a LogisticException with "UID08023B", "Error" and its message.
                _UID08023BV.Exceptions.Add(ex);
                ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    // If the rollback itself throws, that error is only logged, and the original
                    // exception is already on the view.
                    Trans.RollBack();
                }
                catch (Exception err)
                {
                    ZZTrace.Error(ZFILE_NAME, err);
                }
            }
            catch (Exception ex)
            {
                _UID08023BV.Exceptions.Add(new LogisticException("UID08023B", "Error", ex.Message));
                ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    // A failing rollback here is swallowed without being logged.
                    Trans.RollBack();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Start Add 30/03/2018
                Trans.Close();
                // End Add 30/03/2018
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
            #endregion Process Model
        }
        
        /// <summary>
        /// The view must read the request first, because every value copied here comes from it.
        /// DbName has to be set before Process, which builds its context from it, and setValue runs
        /// last.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID08023BV.OnInit(objHttpContext);
            DbName = _UID08023BV.DbName;
            ZZEventArgs = _UID08023BV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID08023BV.ZZVIEW_STATUS_CODE;
            _UID08023BM.ZZLOGON_ID = _UID08023BV.ZZLOGON_ID;
            _UID08023BV.setValue();
        }
        
        public override void Render(HtmlTextWriter objTextWriter)
        {
            // getValue runs before the view renders, so the entity and exceptions left by the
            // handler are what get written.
            _UID08023BV.getValue();
            _UID08023BV.Render(objTextWriter);
        }
    }
}
