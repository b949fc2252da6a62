/*
 * Builds and renders one web panel over DNRDTLM rows. OnInit creates a single StreamContext from
 * the database name and hands it to every helper. It then builds a form of fixed controls plus
 * custom fields read from ZZCDF, adds the security, stage and audit captions when the logon holds
 * the SECURITY_CODE right, and attaches a lookup and a paged grid. Render builds the toolbars,
 * pushes the current view status and stage into the window and grid, filters the grid and writes
 * the page. setValue copies control text into the UID08023BE entity and getValue copies it back.
 * Render relies on OnInit having run, because Trans, oXForm and the window's contents are only set
 * up there.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.UserPanel
{
	using Dot.StreamObject;
	using Ixlelin.Framework;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.UI;
	
	/// <summary>
	/// UID08023BV is a web form panel class.
	/// </summary>
	public class UID08023BV
	{
		/// <summary>
		/// Used as the source tag for the ZZTrace debug and error calls in OnInit and Render.
		/// </summary>
		private const string ZFILE_NAME = "UID08023BV";
		/// <summary>
		/// Passed to the grid panel as ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		
		// Default Panel //
		private Ixlelin.Framework.UI.XForm oXForm;
		
		//** Transaction Context Area **//
		private Dot.StreamObject.StreamContext Trans;
		
		#region Define Member Panel Variable
		/// <summary>
		/// OnInit replaces this with the panels dbTab builds, so this first instance serves only
		/// until then or until ZZPanels assigns another. getValue and Render read and write keyed
		/// values in it, for example UID08023B/XDN_DT and UID08023A/XDN_NO.
		/// </summary>
		private Ixlelin.Framework.UI.WebPanels objWebPanels = new Ixlelin.Framework.UI.WebPanels();
		private Ixlelin.Framework.Business.XEventArgs objXEventArgs = new Ixlelin.Framework.Business.XEventArgs();
		/// <summary>
		/// OnInit gives this Trans and asks it whether ZZLOGON_ID holds the SECURITY_CODE right for
		/// this UID_CODE. The answer decides whether the authorize captions join the form.
		/// </summary>
		private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();
		/// <summary>
		/// A status store keyed by strings. OnInit fills it from the HTTP context and reads the ZZ
		/// control values from it, setValue checks its IsPostBack entry, and Render writes the view
		/// status and stage back before handing it to the window.
		/// </summary>
		private Ixlelin.Framework.UI.XStatus _STATUS_DATA = new Ixlelin.Framework.UI.XStatus();
		private Ixlelin.Framework.UI.WebLookup _WebLookup = new Ixlelin.Framework.UI.WebLookup();
		private Ixlelin.Framework.UI.WebOption _WebOption = new Ixlelin.Framework.UI.WebOption();
		private Ixlelin.Framework.UI.Window oWindow = new Ixlelin.Framework.UI.Window();
		private Ixlelin.Framework.UI.WebBTNS objWebBTNS = new Ixlelin.Framework.UI.WebBTNS();
		/// <summary>
		/// Paged grid for query QID08023B. Render filters it by DN_NO and by the quick lookup
		/// before calling Process.
		/// </summary>
		private Ixlelin.Framework.UI.WebCellsPanel _WebCellsPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		/// <summary>
		/// Captions for the security, stage and audit columns. They join the form only when the
		/// SECURITY_CODE right is granted, yet getValue sets the text of all of them except
		/// USTAGE_CODE regardless, and Render sets USTAGE_CODE.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE1 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE2 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE3 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE4 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE5 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_CODE6 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_UZADD_DATE = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_UZADD_USER = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_UZCHG_DATE = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_UZCHG_USER = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USECURITY_RIGHT = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_USTAGE_CODE = new Ixlelin.Framework.UI.WebCaption();
		/// <summary>
		/// Added to the form with STATUS_CODE HIDDEN at Index 102002, which lies between DN_NO
		/// (102000) and DN_DT (103000).
		/// </summary>
		private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE = new Ixlelin.Framework.UI.WebHideBox();
		private Ixlelin.Framework.UI.WebCaption objDNRDTLM_XUID_CODE = new Ixlelin.Framework.UI.WebCaption();
		/* form area define */
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		// exception list
		public List<LogisticException> Exceptions = new List<LogisticException>();
		#endregion Define Member Panel Variable
		// parameter control //
		string _ATVT_CODE = "";
		/// <summary>
		/// OnInit assigns the same value again before any use, and dbTab, captions, lookups,
		/// options, dependencies, custom fields and the grid are all keyed by it. Render uses the
		/// literal UID08023B for the panel store and window, so a change must be made in both
		/// places.
		/// </summary>
		string UID_CODE = "UID08023B";
		private string _DbName = "";
		/// <summary>
		/// Backs the DATA_STATUS_CODE property. The toolbars in Render take their status from the
		/// entity's DATA_STATUS_CODE instead.
		/// </summary>
		string _DATA_STATUS_CODE ="NONE";
		string _LOGON_LANG ="";
		/// <summary>
		/// Key into XLiveManagement, read from the status store in OnInit. It selects the live
		/// entry that supplies LOGON_ID and, as a fallback, LOGON_LANG, and it is also passed to
		/// XConvert and the window.
		/// </summary>
		string _ZZLiveBlock = "";
		string _ZZEventOpts ="";
		string _ZZVIEW_STATUS_CODE ="";
		string _ZZVIEW_STAGEU_CODE ="";
		string _ZZEventStatus ="";
		string _ZZEventStage ="";
		string _ZZEventArgs ="";
		string _ZZLOGON_ID = "";
		/// <summary>
		/// Shared converter used by both mapping methods. OnInit gives it the live block key and
		/// Trans before either method runs in a normal request.
		/// </summary>
		Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
		/// <summary>
		/// OnInit replaces this with a fresh instance, points it at DbName and loads captions
		/// before any Caption lookup.
		/// </summary>
		private Ixlelin.Framework.ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// Both mapping methods work on this entity. The Entity property can swap it, so setValue
		/// and getValue act on whichever instance is current.
		/// </summary>
		UID08023BE _UID08023BEntity = new UID08023BE();
		/// <summary>
		/// Input controls, each mapped one to one to an entity property in setValue and getValue. A
		/// control followed by a Brw field gets that browser attached in OnInit.
		/// </summary>
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_DN_NO = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_DN_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_DN_DT = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebDigitBox objDNRDTLM_SERIAL_NO = new Ixlelin.Framework.UI.WebDigitBox();
		Ixlelin.Framework.UI.WebTextBox objVARIABLE_TRANS_CODE = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebTextBox objVARIABLE_WH_CODE = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebDateBox objVARIABLE_TRANS_DATE = new Ixlelin.Framework.UI.WebDateBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_DO_DT = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_DO_NO = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_SO_DT = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_TRANS_SO_DTBrw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_SO_NO = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_TRANS_SO_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_ITEM_NO = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_ITEM_NOBrw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objVARIABLE_ITEM_NAME01 = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_UOM_CODE = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_UOM_CODEBrw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objVARIABLE_ITEM_NAME02 = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_UDFX1 = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_TRANS_UDFX1Brw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_UDFX3 = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_TRANS_UDFX3Brw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_UDFX4 = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebBrowser objDNRDTLM_TRANS_UDFX4Brw = new Ixlelin.Framework.UI.WebBrowser();
		Ixlelin.Framework.UI.WebFloatBox objDNRDTLM_TRANS_QTY = new Ixlelin.Framework.UI.WebFloatBox();
		Ixlelin.Framework.UI.WebTextBox objDNRDTLM_TRANS_REFX_NO = new Ixlelin.Framework.UI.WebTextBox();
		Ixlelin.Framework.UI.WebMemoBox objDNRDTLM_TRANS_RMK = new Ixlelin.Framework.UI.WebMemoBox();
		#region Define Date Control
		#endregion Define Date Control
		#region Define Data Mapping
		/// <summary>
		/// Copies control text into the entity. String fields go through XConvert.ToString,
		/// SERIAL_NO through ToInt, TRANS_DATE through ToDateTime and TRANS_QTY through ToDecimal,
		/// so XConvert decides what empty or malformed text becomes. The security, stage and audit
		/// captions are not read back.
		/// </summary>
		public void setValue()
		{
			/* object value mapping for entity class & object property */
			_UID08023BEntity.DN_NO = _Convert.ToString(objDNRDTLM_DN_NO.Text);
			_UID08023BEntity.DN_DT = _Convert.ToString(objDNRDTLM_DN_DT.Text );
			// When the IsPostBack entry is empty and the request carries a non-empty
			// lnk_DNRDTLM_DN_DT, that request value overrides the DN_DT text read on the line
			// above. For example, an empty IsPostBack with request value V gives DN_DT = V, while
			// a non-empty IsPostBack keeps the control text.
			if (_STATUS_DATA[ "IsPostBack"] == "" ) 
			{
			if (Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_DNRDTLM_DN_DT") != "")
			{
			_UID08023BEntity.DN_DT = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_DNRDTLM_DN_DT" );
			}
			}
			// SERIAL_NO comes from a digit box of Length 5 and is the only field converted with
			// ToInt.
			_UID08023BEntity.SERIAL_NO = _Convert.ToInt(objDNRDTLM_SERIAL_NO.Text);
			_UID08023BEntity.TRANS_CODE = _Convert.ToString(objVARIABLE_TRANS_CODE.Text);
			_UID08023BEntity.WH_CODE = _Convert.ToString(objVARIABLE_WH_CODE.Text);
			_UID08023BEntity.TRANS_DATE = _Convert.ToDateTime(objVARIABLE_TRANS_DATE.Text);
			_UID08023BEntity.TRANS_DO_DT = _Convert.ToString(objDNRDTLM_TRANS_DO_DT.Text);
			_UID08023BEntity.TRANS_DO_NO = _Convert.ToString(objDNRDTLM_TRANS_DO_NO.Text);
			_UID08023BEntity.TRANS_SO_DT = _Convert.ToString(objDNRDTLM_TRANS_SO_DT.Text);
			_UID08023BEntity.TRANS_SO_NO = _Convert.ToString(objDNRDTLM_TRANS_SO_NO.Text);
			_UID08023BEntity.ITEM_NO = _Convert.ToString(objDNRDTLM_ITEM_NO.Text);
			_UID08023BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID08023BEntity.UOM_CODE = _Convert.ToString(objDNRDTLM_UOM_CODE.Text);
			_UID08023BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID08023BEntity.TRANS_UDFX1 = _Convert.ToString(objDNRDTLM_TRANS_UDFX1.Text);
			_UID08023BEntity.TRANS_UDFX3 = _Convert.ToString(objDNRDTLM_TRANS_UDFX3.Text);
			_UID08023BEntity.TRANS_UDFX4 = _Convert.ToString(objDNRDTLM_TRANS_UDFX4.Text);
			// TRANS_QTY comes from the float box set up with Decimal_Point 2 and is the only field
			// read with ToDecimal.
			_UID08023BEntity.TRANS_QTY = _Convert.ToDecimal(objDNRDTLM_TRANS_QTY.Text);
			_UID08023BEntity.TRANS_REFX_NO = _Convert.ToString(objDNRDTLM_TRANS_REFX_NO.Text);
			_UID08023BEntity.TRANS_RMK = _Convert.ToString(objDNRDTLM_TRANS_RMK.Text);
		}
		/// <summary>
		/// The reverse of setValue. It also writes the audit, security and right fields, which only
		/// getValue touches.
		/// </summary>
		public void getValue()
		{
			// Related Object Exists //
			objWebPanels["UID08023B","XDN_DT"] =  _Convert.ToString(_UID08023BEntity.DN_DT );
			/* update entity value to object */
			objDNRDTLM_DN_NO.Text  = _Convert.ToString(_UID08023BEntity.DN_NO);
			// DN_DT goes both to the panel store key XDN_DT just above and to its own text box, so
			// the two hold the same entity value.
			objDNRDTLM_DN_DT.Text  = _Convert.ToString(_UID08023BEntity.DN_DT );
			objDNRDTLM_SERIAL_NO.Text  = _Convert.ToString(_UID08023BEntity.SERIAL_NO);
			objVARIABLE_TRANS_CODE.Text  = _Convert.ToString(_UID08023BEntity.TRANS_CODE);
			objVARIABLE_WH_CODE.Text  = _Convert.ToString(_UID08023BEntity.WH_CODE);
			objVARIABLE_TRANS_DATE.Text  = _Convert.ToString(_UID08023BEntity.TRANS_DATE);
			objDNRDTLM_TRANS_DO_DT.Text  = _Convert.ToString(_UID08023BEntity.TRANS_DO_DT);
			objDNRDTLM_TRANS_DO_NO.Text  = _Convert.ToString(_UID08023BEntity.TRANS_DO_NO);
			objDNRDTLM_TRANS_SO_DT.Text  = _Convert.ToString(_UID08023BEntity.TRANS_SO_DT);
			objDNRDTLM_TRANS_SO_NO.Text  = _Convert.ToString(_UID08023BEntity.TRANS_SO_NO);
			objDNRDTLM_ITEM_NO.Text  = _Convert.ToString(_UID08023BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text  = _Convert.ToString(_UID08023BEntity.ITEM_NAME01);
			objDNRDTLM_UOM_CODE.Text  = _Convert.ToString(_UID08023BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text  = _Convert.ToString(_UID08023BEntity.ITEM_NAME02);
			objDNRDTLM_TRANS_UDFX1.Text  = _Convert.ToString(_UID08023BEntity.TRANS_UDFX1);
			objDNRDTLM_TRANS_UDFX3.Text  = _Convert.ToString(_UID08023BEntity.TRANS_UDFX3);
			objDNRDTLM_TRANS_UDFX4.Text  = _Convert.ToString(_UID08023BEntity.TRANS_UDFX4);
			// The quantity is turned into text by XConvert.ToString. The box itself was given
			// Decimal_Point 2 in OnInit.
			objDNRDTLM_TRANS_QTY.Text  = _Convert.ToString(_UID08023BEntity.TRANS_QTY);
			objDNRDTLM_TRANS_REFX_NO.Text  = _Convert.ToString(_UID08023BEntity.TRANS_REFX_NO);
			objDNRDTLM_TRANS_RMK.Text  = _Convert.ToString(_UID08023BEntity.TRANS_RMK);
			objDNRDTLM_USECURITY_CODE1.Text  = _UID08023BEntity.USECURITY_CODE1;
			objDNRDTLM_USECURITY_CODE2.Text  = _UID08023BEntity.USECURITY_CODE2;
			objDNRDTLM_USECURITY_CODE3.Text  = _UID08023BEntity.USECURITY_CODE3;
			objDNRDTLM_USECURITY_CODE4.Text  = _UID08023BEntity.USECURITY_CODE4;
			objDNRDTLM_USECURITY_CODE5.Text  = _UID08023BEntity.USECURITY_CODE5;
			objDNRDTLM_USECURITY_CODE6.Text  = _UID08023BEntity.USECURITY_CODE6;
			// This is the only field here converted with a direct ToString() rather than _Convert.
			// The right is an int, so it always has a value to show.
			objDNRDTLM_USECURITY_RIGHT.Text  = _UID08023BEntity.USECURITY_RIGHT.ToString();
			// The audit texts are assigned straight from the entity with no conversion, as the
			// security codes above are.
			objDNRDTLM_UZADD_DATE.Text  = _UID08023BEntity.UZADD_DATE;
			objDNRDTLM_UZADD_USER.Text  = _UID08023BEntity.UZADD_USER;
			objDNRDTLM_UZCHG_DATE.Text  = _UID08023BEntity.UZCHG_DATE;
			objDNRDTLM_UZCHG_USER.Text  = _UID08023BEntity.UZCHG_USER;
		}
		#endregion Data Mapping
		#region Define Panel
		/// <summary>
		/// Builds the whole panel for one request, and the order matters. DbName comes first
		/// because Trans is created from it. Trans then goes to every helper that takes one, and
		/// captions load before the first Caption lookup. Each control is fully set up as it is
		/// added to oXForm, and oWindow.OnInit runs last, after the form, lookup, panels and grid
		/// are attached.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext)
		{
			/* set UID_CODE variant */
			UID_CODE = "UID08023B";
			// Assigned through the property. Trans, captions, the live manager, the form, lookup
			// and grid all take this value.
			DbName = Ixlelin.Framework.Util.ZZGeneral.DbName();
			// Must run before the reads below, which take every ZZ control value from the store
			// filled here.
			_STATUS_DATA.OnInit(objHttpContext);
			// get control variable //
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID08023B";
			// Any of these properties set before OnInit is overwritten here from the status store.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// The panel's one StreamContext. Every helper given a Trans here and in Render shares
			// it.
			Trans = new Dot.StreamObject.StreamContext(DbName);
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...---"+ZZLiveBlock);
			Ixlelin.Framework.XLiveManagement XLM = Ixlelin.Framework.XLiveManagement.getInstance();
			XLM.DbName = DbName;
			// LOGON_ID always comes from the live entry for ZZLiveBlock, and the SECURITY_CODE
			// access check further down uses it.
			ZZLOGON_ID = XLM[ZZLiveBlock].getValue("LOGON_ID");
			// A language already in the status store wins. The live entry's LOGON_LANG is used
			// only when that value is empty.
			if (LOGON_LANG == "") 
				LOGON_LANG = XLM[ZZLiveBlock].getValue("LOGON_LANG");
			// XConvert gets the live block and Trans here, ahead of its use in setValue and
			// getValue.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// dbTab builds the panel store for this UID. That store replaces objWebPanels and is
			// added to the window.
			Ixlelin.Framework.UI.dbTab dbTab = new Ixlelin.Framework.UI.dbTab();
			dbTab.UID_CODE = UID_CODE;
			dbTab.Trans = Trans;
			dbTab.Create();
			objWebPanels = dbTab.Panels;
			// The window receives the panel store, Trans, live block and language now, and its own
			// OnInit comes at the end.
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			Ixlelin.Framework.ZZSetting objZZSetting = new Ixlelin.Framework.ZZSetting();
			objZZSetting.Trans = Trans;
			// Loads captions for DbName. Every Caption call below depends on this having run.
			_Captions.LoadCaption();
			
			// Quick lookup field chooser whose entries are column keys with captions. The key the
			// user picks comes back through ZZWebOption, and Render turns it into a grid where
			// clause.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// When the ZZLOOKUP_ANY_COLUMN setting reads true, an extra ZZLOOKUP_ANY_COLUMN entry
			// is added ahead of the column entries, STATUS_CODE becomes HIDDEN and
			// VIEW_STAGEU_CODE is set to HIDDEN. Otherwise STATUS_CODE stays VIEW.
			bool Lookup_Any_Column = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
			if (Lookup_Any_Column) 
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN") );
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// These 13 column keys match the list Render joins into dynOptions for the any-column
			// lookup, so a column added here should be added there too.
			_WebOption.Add("DNRDTLM.DN_NO" ,_Captions.Caption(UID_CODE,"lbl_DN_NO" ) );
			_WebOption.Add("DNRDTLM.DN_DT" ,_Captions.Caption(UID_CODE,"lbl_DN_DT" ) );
			_WebOption.Add("DNRDTLM.TRANS_DO_DT" ,_Captions.Caption(UID_CODE,"lbl_TRANS_DO_DT" ) );
			_WebOption.Add("DNRDTLM.TRANS_DO_NO" ,_Captions.Caption(UID_CODE,"lbl_TRANS_DO_NO" ) );
			_WebOption.Add("DNRDTLM.TRANS_SO_DT" ,_Captions.Caption(UID_CODE,"lbl_TRANS_SO_DT" ) );
			_WebOption.Add("DNRDTLM.TRANS_SO_NO" ,_Captions.Caption(UID_CODE,"lbl_TRANS_SO_NO" ) );
			_WebOption.Add("DNRDTLM.ITEM_NO" ,_Captions.Caption(UID_CODE,"lbl_ITEM_NO" ) );
			_WebOption.Add("DNRDTLM.UOM_CODE" ,_Captions.Caption(UID_CODE,"lbl_UOM_CODE" ) );
			_WebOption.Add("DNRDTLM.TRANS_UDFX1" ,_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX1" ) );
			_WebOption.Add("DNRDTLM.TRANS_UDFX3" ,_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3" ) );
			_WebOption.Add("DNRDTLM.TRANS_UDFX4" ,_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4" ) );
			_WebOption.Add("DNRDTLM.TRANS_REFX_NO" ,_Captions.Caption(UID_CODE,"lbl_TRANS_REFX_NO" ) );
			_WebOption.Add("DNRDTLM.TRANS_RMK" ,_Captions.Caption(UID_CODE,"lbl_TRANS_RMK" ) );
			// The lookup uses the option chooser above. Its Text, set through ZZLookup, is the
			// search value Render applies.
			_WebLookup.UGET_CODE  = "QDD08023B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			Ixlelin.Framework.XOption xOption = new Ixlelin.Framework.XOption();
			xOption.UID_CODE = UID_CODE;
			xOption.Trans = Trans;
			// Dependencies are loaded for this UID now, but they are processed and attached to the
			// form only after all controls exist.
			Ixlelin.Framework.XDepend xDepend = new Ixlelin.Framework.XDepend();
			xDepend.UID_CODE = UID_CODE;
			xDepend.Trans = Trans;
			// Custom field definitions for this UID. They are processed after the fixed controls,
			// so their components are added to the form after those.
			Ixlelin.Framework.ZZCDF objZZCDF = new Ixlelin.Framework.ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			
			// Add Local Panel To WebForm //
			oXForm = new Ixlelin.Framework.UI.XForm();
			// The form takes the same UID and database as the other helpers.
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			
			#region Webs Object Define
			// Each fixed control follows one pattern: a Txt_ name, a Length, a Decimal_Point, a
			// STATUS_CODE, a Compulsory flag, a caption from lbl_ plus its field, spans, an Index,
			// and layout flags, then AddObject. Indexes step by 1000 from 102000 to 121000. DN_NO
			// is compulsory with an empty STATUS_CODE.
			objDNRDTLM_DN_NO.Name = "Txt_DNRDTLM_DN_NO";
			objDNRDTLM_DN_NO.OnBlurEvents = "" ;
			objDNRDTLM_DN_NO.Length = 12;
			objDNRDTLM_DN_NO.Height = 0;
			objDNRDTLM_DN_NO.Decimal_Point = 0;
			objDNRDTLM_DN_NO.STATUS_CODE = "";
			objDNRDTLM_DN_NO.Compulsory = true;
			objDNRDTLM_DN_NO.Caption =_Captions.Caption(UID_CODE,"lbl_DN_NO" );
			objDNRDTLM_DN_NO.COLSPAN = 1;
			objDNRDTLM_DN_NO.ROWSPAN = 1;
			objDNRDTLM_DN_NO.Index =102000;
			objDNRDTLM_DN_NO.NEW_LINE = true;
			objDNRDTLM_DN_NO.NEW_CELL = true;
			objDNRDTLM_DN_NO.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_DN_NO);
			// The browser is attached after AddObject and pairs the box with UGET0156A. The box's
			// own UGET_CODE is set to the same code further down.
			objDNRDTLM_DN_NO.Browser = objDNRDTLM_DN_NOBrw;
			objDNRDTLM_DN_NOBrw.UGET_CODE = "UGET0156A";
			objDNRDTLM_DN_NOBrw.Data_Viewer = "";
			objDNRDTLM_DN_NOBrw.ACTIVE_FIELD = ".";
			objDNRDTLM_DN_NO.OnBlurEvents = "RefreshData('UGET0156A','XREF','Txt_DNRDTLM_DN_NO');";
			objDNRDTLM_DN_NO.OnBlurEvents = "RefreshData('UGET0157A','VIEW','Txt_DNRDTLM_DN_NO');";
			objDNRDTLM_DN_NO.UGET_CODE = "UGET0156A";
			objDNRDTLM_DN_DT.Name = "Txt_DNRDTLM_DN_DT";
			objDNRDTLM_DN_DT.OnBlurEvents = "" ;
			objDNRDTLM_DN_DT.Length = 16;
			objDNRDTLM_DN_DT.Height = 0;
			objDNRDTLM_DN_DT.Decimal_Point = 0;
			// DN_DT is HIDDEN and not compulsory. Its value still passes through both mapping
			// methods and can be seeded from the request in setValue.
			objDNRDTLM_DN_DT.STATUS_CODE = "HIDDEN";
			objDNRDTLM_DN_DT.Compulsory = false;
			objDNRDTLM_DN_DT.Caption =_Captions.Caption(UID_CODE,"lbl_DN_DT" );
			objDNRDTLM_DN_DT.COLSPAN = 1;
			objDNRDTLM_DN_DT.ROWSPAN = 1;
			objDNRDTLM_DN_DT.Index =103000;
			objDNRDTLM_DN_DT.NEW_LINE = true;
			objDNRDTLM_DN_DT.NEW_CELL = true;
			objDNRDTLM_DN_DT.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_DN_DT);
			objDNRDTLM_SERIAL_NO.Name = "Txt_DNRDTLM_SERIAL_NO";
			objDNRDTLM_SERIAL_NO.OnBlurEvents = "" ;
			objDNRDTLM_SERIAL_NO.Length = 5;
			objDNRDTLM_SERIAL_NO.Height = 0;
			objDNRDTLM_SERIAL_NO.Decimal_Point = 0;
			objDNRDTLM_SERIAL_NO.STATUS_CODE = "";
			objDNRDTLM_SERIAL_NO.Compulsory = false;
			objDNRDTLM_SERIAL_NO.Caption =_Captions.Caption(UID_CODE,"lbl_SERIAL_NO" );
			objDNRDTLM_SERIAL_NO.COLSPAN = 1;
			objDNRDTLM_SERIAL_NO.ROWSPAN = 1;
			objDNRDTLM_SERIAL_NO.Index =104000;
			objDNRDTLM_SERIAL_NO.NEW_LINE = false;
			objDNRDTLM_SERIAL_NO.NEW_CELL = true;
			objDNRDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_SERIAL_NO);
			objVARIABLE_TRANS_CODE.Name = "Txt_VARIABLE_TRANS_CODE";
			objVARIABLE_TRANS_CODE.OnBlurEvents = "" ;
			objVARIABLE_TRANS_CODE.Length = 10;
			objVARIABLE_TRANS_CODE.Height = 0;
			objVARIABLE_TRANS_CODE.Decimal_Point = 0;
			objVARIABLE_TRANS_CODE.STATUS_CODE = "";
			objVARIABLE_TRANS_CODE.Compulsory = false;
			objVARIABLE_TRANS_CODE.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_CODE" );
			objVARIABLE_TRANS_CODE.COLSPAN = 1;
			objVARIABLE_TRANS_CODE.ROWSPAN = 1;
			objVARIABLE_TRANS_CODE.Index =105000;
			objVARIABLE_TRANS_CODE.NEW_LINE = true;
			objVARIABLE_TRANS_CODE.NEW_CELL = true;
			objVARIABLE_TRANS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_TRANS_CODE);
			objVARIABLE_WH_CODE.Name = "Txt_VARIABLE_WH_CODE";
			objVARIABLE_WH_CODE.OnBlurEvents = "" ;
			objVARIABLE_WH_CODE.Length = 10;
			objVARIABLE_WH_CODE.Height = 0;
			objVARIABLE_WH_CODE.Decimal_Point = 0;
			objVARIABLE_WH_CODE.STATUS_CODE = "";
			objVARIABLE_WH_CODE.Compulsory = false;
			objVARIABLE_WH_CODE.Caption =_Captions.Caption(UID_CODE,"lbl_WH_CODE" );
			objVARIABLE_WH_CODE.COLSPAN = 1;
			objVARIABLE_WH_CODE.ROWSPAN = 1;
			objVARIABLE_WH_CODE.Index =106000;
			objVARIABLE_WH_CODE.NEW_LINE = false;
			objVARIABLE_WH_CODE.NEW_CELL = true;
			objVARIABLE_WH_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_WH_CODE);
			objVARIABLE_TRANS_DATE.Name = "Txt_VARIABLE_TRANS_DATE";
			objVARIABLE_TRANS_DATE.OnBlurEvents = "" ;
			objVARIABLE_TRANS_DATE.Length = 10;
			objVARIABLE_TRANS_DATE.Height = 0;
			objVARIABLE_TRANS_DATE.Decimal_Point = 0;
			objVARIABLE_TRANS_DATE.STATUS_CODE = "";
			objVARIABLE_TRANS_DATE.Compulsory = false;
			objVARIABLE_TRANS_DATE.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_DATE" );
			objVARIABLE_TRANS_DATE.COLSPAN = 1;
			objVARIABLE_TRANS_DATE.ROWSPAN = 1;
			objVARIABLE_TRANS_DATE.Index =107000;
			objVARIABLE_TRANS_DATE.NEW_LINE = false;
			objVARIABLE_TRANS_DATE.NEW_CELL = true;
			objVARIABLE_TRANS_DATE.LINE_REVEAL = false;
			// Only the date box gets a Title, taken from the caption lbl_Date_Column_Title without
			// the UID_CODE argument the other captions use.
			objVARIABLE_TRANS_DATE.Title =_Captions.Caption("lbl_Date_Column_Title" );
			oXForm.AddObject(objVARIABLE_TRANS_DATE);
			objDNRDTLM_TRANS_DO_DT.Name = "Txt_DNRDTLM_TRANS_DO_DT";
			objDNRDTLM_TRANS_DO_DT.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_DO_DT.Length = 16;
			objDNRDTLM_TRANS_DO_DT.Height = 0;
			objDNRDTLM_TRANS_DO_DT.Decimal_Point = 0;
			// TRANS_DO_DT is the first control whose STATUS_CODE is the list ADDNEW,UPDATE rather
			// than empty or HIDDEN. It is also one of two controls with LINE_REVEAL true; ITEM_NO
			// is the other.
			objDNRDTLM_TRANS_DO_DT.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_DO_DT.Compulsory = false;
			objDNRDTLM_TRANS_DO_DT.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_DO_DT" );
			objDNRDTLM_TRANS_DO_DT.COLSPAN = 1;
			objDNRDTLM_TRANS_DO_DT.ROWSPAN = 1;
			objDNRDTLM_TRANS_DO_DT.Index =108000;
			objDNRDTLM_TRANS_DO_DT.NEW_LINE = true;
			objDNRDTLM_TRANS_DO_DT.NEW_CELL = true;
			objDNRDTLM_TRANS_DO_DT.LINE_REVEAL = true;
			oXForm.AddObject(objDNRDTLM_TRANS_DO_DT);
			objDNRDTLM_TRANS_DO_NO.Name = "Txt_DNRDTLM_TRANS_DO_NO";
			objDNRDTLM_TRANS_DO_NO.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_DO_NO.Length = 12;
			objDNRDTLM_TRANS_DO_NO.Height = 0;
			objDNRDTLM_TRANS_DO_NO.Decimal_Point = 0;
			objDNRDTLM_TRANS_DO_NO.STATUS_CODE = "";
			objDNRDTLM_TRANS_DO_NO.Compulsory = false;
			objDNRDTLM_TRANS_DO_NO.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_DO_NO" );
			objDNRDTLM_TRANS_DO_NO.COLSPAN = 1;
			objDNRDTLM_TRANS_DO_NO.ROWSPAN = 1;
			objDNRDTLM_TRANS_DO_NO.Index =109000;
			objDNRDTLM_TRANS_DO_NO.NEW_LINE = false;
			objDNRDTLM_TRANS_DO_NO.NEW_CELL = true;
			objDNRDTLM_TRANS_DO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_DO_NO);
			objDNRDTLM_TRANS_SO_DT.Name = "Txt_DNRDTLM_TRANS_SO_DT";
			objDNRDTLM_TRANS_SO_DT.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_SO_DT.Length = 16;
			objDNRDTLM_TRANS_SO_DT.Height = 0;
			objDNRDTLM_TRANS_SO_DT.Decimal_Point = 0;
			objDNRDTLM_TRANS_SO_DT.STATUS_CODE = "ADDNEW,UPDATE";
			// TRANS_SO_DT and TRANS_SO_NO are both compulsory. Together with DN_NO, TRANS_QTY and
			// TRANS_REFX_NO, that makes five compulsory fixed controls.
			objDNRDTLM_TRANS_SO_DT.Compulsory = true;
			objDNRDTLM_TRANS_SO_DT.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_SO_DT" );
			objDNRDTLM_TRANS_SO_DT.COLSPAN = 1;
			objDNRDTLM_TRANS_SO_DT.ROWSPAN = 1;
			objDNRDTLM_TRANS_SO_DT.Index =110000;
			objDNRDTLM_TRANS_SO_DT.NEW_LINE = true;
			objDNRDTLM_TRANS_SO_DT.NEW_CELL = true;
			objDNRDTLM_TRANS_SO_DT.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_SO_DT);
			objDNRDTLM_TRANS_SO_DT.Browser = objDNRDTLM_TRANS_SO_DTBrw;
			// ACTIVE_FIELD is given here as the table.column string SORDTLM.SO_DT, while DN_NO's
			// browser was given a single dot.
			objDNRDTLM_TRANS_SO_DTBrw.UGET_CODE = "BXD20078A";
			objDNRDTLM_TRANS_SO_DTBrw.Data_Viewer = "";
			objDNRDTLM_TRANS_SO_DTBrw.ACTIVE_FIELD = "SORDTLM.SO_DT";
			objDNRDTLM_TRANS_SO_DT.OnBlurEvents = "RefreshData('BXD20078A','XREF','Txt_DNRDTLM_TRANS_SO_DT');";
			objDNRDTLM_TRANS_SO_DT.OnBlurEvents = "RefreshData('BXD20078A','VIEW','Txt_DNRDTLM_TRANS_SO_DT');";
			objDNRDTLM_TRANS_SO_DT.UGET_CODE = "BXD20078A";
			objDNRDTLM_TRANS_SO_NO.Name = "Txt_DNRDTLM_TRANS_SO_NO";
			objDNRDTLM_TRANS_SO_NO.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_SO_NO.Length = 12;
			objDNRDTLM_TRANS_SO_NO.Height = 0;
			objDNRDTLM_TRANS_SO_NO.Decimal_Point = 0;
			objDNRDTLM_TRANS_SO_NO.STATUS_CODE = "";
			objDNRDTLM_TRANS_SO_NO.Compulsory = true;
			objDNRDTLM_TRANS_SO_NO.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_SO_NO" );
			objDNRDTLM_TRANS_SO_NO.COLSPAN = 1;
			objDNRDTLM_TRANS_SO_NO.ROWSPAN = 1;
			objDNRDTLM_TRANS_SO_NO.Index =111000;
			objDNRDTLM_TRANS_SO_NO.NEW_LINE = false;
			objDNRDTLM_TRANS_SO_NO.NEW_CELL = true;
			objDNRDTLM_TRANS_SO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_SO_NO);
			objDNRDTLM_TRANS_SO_NO.Browser = objDNRDTLM_TRANS_SO_NOBrw;
			// Some browsers use a plain field name as UGET_CODE (SO_NO, UOM_CODE, COLOR_CODE,
			// SIZE_CODE) and others a coded one. In every case the box's UGET_CODE equals its
			// browser's.
			objDNRDTLM_TRANS_SO_NOBrw.UGET_CODE = "SO_NO";
			objDNRDTLM_TRANS_SO_NOBrw.Data_Viewer = "";
			objDNRDTLM_TRANS_SO_NOBrw.ACTIVE_FIELD = "SORHDTM.SO_NO";
			objDNRDTLM_TRANS_SO_NO.OnBlurEvents = "RefreshData('SO_NO','XREF','Txt_DNRDTLM_TRANS_SO_NO');";
			objDNRDTLM_TRANS_SO_NO.UGET_CODE = "SO_NO";
			objDNRDTLM_ITEM_NO.Name = "Txt_DNRDTLM_ITEM_NO";
			objDNRDTLM_ITEM_NO.OnBlurEvents = "" ;
			objDNRDTLM_ITEM_NO.Length = 18;
			objDNRDTLM_ITEM_NO.Height = 0;
			objDNRDTLM_ITEM_NO.Decimal_Point = 0;
			objDNRDTLM_ITEM_NO.STATUS_CODE = "";
			objDNRDTLM_ITEM_NO.Compulsory = false;
			objDNRDTLM_ITEM_NO.Caption =_Captions.Caption(UID_CODE,"lbl_ITEM_NO" );
			objDNRDTLM_ITEM_NO.COLSPAN = 1;
			objDNRDTLM_ITEM_NO.ROWSPAN = 1;
			objDNRDTLM_ITEM_NO.Index =112000;
			objDNRDTLM_ITEM_NO.NEW_LINE = true;
			objDNRDTLM_ITEM_NO.NEW_CELL = true;
			objDNRDTLM_ITEM_NO.LINE_REVEAL = true;
			oXForm.AddObject(objDNRDTLM_ITEM_NO);
			objDNRDTLM_ITEM_NO.Browser = objDNRDTLM_ITEM_NOBrw;
			objDNRDTLM_ITEM_NOBrw.UGET_CODE = "BXD20123A";
			objDNRDTLM_ITEM_NOBrw.Data_Viewer = "";
			objDNRDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objDNRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20123A','XREF','Txt_DNRDTLM_ITEM_NO');";
			objDNRDTLM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20123A','VIEW','Txt_DNRDTLM_ITEM_NO');";
			objDNRDTLM_ITEM_NO.UGET_CODE = "BXD20123A";
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "" ;
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption =_Captions.Caption(UID_CODE,"lbl_ITEM_NAME01" );
			// ITEM_NAME01, ITEM_NAME02 and TRANS_RMK span three columns. Every other fixed control
			// spans one.
			objVARIABLE_ITEM_NAME01.COLSPAN = 3;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index =113000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			objDNRDTLM_UOM_CODE.Name = "Txt_DNRDTLM_UOM_CODE";
			objDNRDTLM_UOM_CODE.OnBlurEvents = "" ;
			objDNRDTLM_UOM_CODE.Length = 6;
			objDNRDTLM_UOM_CODE.Height = 0;
			objDNRDTLM_UOM_CODE.Decimal_Point = 0;
			objDNRDTLM_UOM_CODE.STATUS_CODE = "";
			objDNRDTLM_UOM_CODE.Compulsory = false;
			objDNRDTLM_UOM_CODE.Caption =_Captions.Caption(UID_CODE,"lbl_UOM_CODE" );
			objDNRDTLM_UOM_CODE.COLSPAN = 1;
			objDNRDTLM_UOM_CODE.ROWSPAN = 1;
			objDNRDTLM_UOM_CODE.Index =114000;
			objDNRDTLM_UOM_CODE.NEW_LINE = true;
			objDNRDTLM_UOM_CODE.NEW_CELL = true;
			objDNRDTLM_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_UOM_CODE);
			objDNRDTLM_UOM_CODE.Browser = objDNRDTLM_UOM_CODEBrw;
			objDNRDTLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
			objDNRDTLM_UOM_CODEBrw.Data_Viewer = "";
			objDNRDTLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objDNRDTLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_DNRDTLM_UOM_CODE');";
			objDNRDTLM_UOM_CODE.UGET_CODE = "UOM_CODE";
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "" ;
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption =_Captions.Caption(UID_CODE,"lbl_ITEM_NAME02" );
			objVARIABLE_ITEM_NAME02.COLSPAN = 3;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index =115000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			objDNRDTLM_TRANS_UDFX1.Name = "Txt_DNRDTLM_TRANS_UDFX1";
			objDNRDTLM_TRANS_UDFX1.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_UDFX1.Length = 12;
			objDNRDTLM_TRANS_UDFX1.Height = 0;
			objDNRDTLM_TRANS_UDFX1.Decimal_Point = 0;
			objDNRDTLM_TRANS_UDFX1.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_UDFX1.Compulsory = false;
			objDNRDTLM_TRANS_UDFX1.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX1" );
			objDNRDTLM_TRANS_UDFX1.COLSPAN = 1;
			objDNRDTLM_TRANS_UDFX1.ROWSPAN = 1;
			objDNRDTLM_TRANS_UDFX1.Index =116000;
			objDNRDTLM_TRANS_UDFX1.NEW_LINE = true;
			objDNRDTLM_TRANS_UDFX1.NEW_CELL = true;
			objDNRDTLM_TRANS_UDFX1.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_UDFX1);
			objDNRDTLM_TRANS_UDFX1.Browser = objDNRDTLM_TRANS_UDFX1Brw;
			objDNRDTLM_TRANS_UDFX1Brw.UGET_CODE = "BXD20122A";
			objDNRDTLM_TRANS_UDFX1Brw.Data_Viewer = "";
			objDNRDTLM_TRANS_UDFX1Brw.ACTIVE_FIELD = "WHLOCTM.LOC_CODE";
			objDNRDTLM_TRANS_UDFX1.OnBlurEvents = "RefreshData('BXD20122A','XREF','Txt_DNRDTLM_TRANS_UDFX1');";
			objDNRDTLM_TRANS_UDFX1.UGET_CODE = "BXD20122A";
			objDNRDTLM_TRANS_UDFX3.Name = "Txt_DNRDTLM_TRANS_UDFX3";
			objDNRDTLM_TRANS_UDFX3.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_UDFX3.Length = 12;
			objDNRDTLM_TRANS_UDFX3.Height = 0;
			objDNRDTLM_TRANS_UDFX3.Decimal_Point = 0;
			objDNRDTLM_TRANS_UDFX3.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_UDFX3.Compulsory = false;
			objDNRDTLM_TRANS_UDFX3.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3" );
			objDNRDTLM_TRANS_UDFX3.COLSPAN = 1;
			objDNRDTLM_TRANS_UDFX3.ROWSPAN = 1;
			objDNRDTLM_TRANS_UDFX3.Index =117000;
			objDNRDTLM_TRANS_UDFX3.NEW_LINE = false;
			objDNRDTLM_TRANS_UDFX3.NEW_CELL = true;
			objDNRDTLM_TRANS_UDFX3.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_UDFX3);
			objDNRDTLM_TRANS_UDFX3.Browser = objDNRDTLM_TRANS_UDFX3Brw;
			objDNRDTLM_TRANS_UDFX3Brw.UGET_CODE = "COLOR_CODE";
			objDNRDTLM_TRANS_UDFX3Brw.Data_Viewer = "";
			objDNRDTLM_TRANS_UDFX3Brw.ACTIVE_FIELD = "COLORTM.COLOR_CODE";
			objDNRDTLM_TRANS_UDFX3.OnBlurEvents = "RefreshData('COLOR_CODE','XREF','Txt_DNRDTLM_TRANS_UDFX3');";
			objDNRDTLM_TRANS_UDFX3.UGET_CODE = "COLOR_CODE";
			objDNRDTLM_TRANS_UDFX4.Name = "Txt_DNRDTLM_TRANS_UDFX4";
			objDNRDTLM_TRANS_UDFX4.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_UDFX4.Length = 12;
			objDNRDTLM_TRANS_UDFX4.Height = 0;
			objDNRDTLM_TRANS_UDFX4.Decimal_Point = 0;
			objDNRDTLM_TRANS_UDFX4.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_UDFX4.Compulsory = false;
			objDNRDTLM_TRANS_UDFX4.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4" );
			objDNRDTLM_TRANS_UDFX4.COLSPAN = 1;
			objDNRDTLM_TRANS_UDFX4.ROWSPAN = 1;
			objDNRDTLM_TRANS_UDFX4.Index =118000;
			objDNRDTLM_TRANS_UDFX4.NEW_LINE = false;
			objDNRDTLM_TRANS_UDFX4.NEW_CELL = true;
			objDNRDTLM_TRANS_UDFX4.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_UDFX4);
			objDNRDTLM_TRANS_UDFX4.Browser = objDNRDTLM_TRANS_UDFX4Brw;
			objDNRDTLM_TRANS_UDFX4Brw.UGET_CODE = "SIZE_CODE";
			objDNRDTLM_TRANS_UDFX4Brw.Data_Viewer = "";
			objDNRDTLM_TRANS_UDFX4Brw.ACTIVE_FIELD = "SIZECDM.SIZE_CODE";
			objDNRDTLM_TRANS_UDFX4.OnBlurEvents = "RefreshData('SIZE_CODE','XREF','Txt_DNRDTLM_TRANS_UDFX4');";
			objDNRDTLM_TRANS_UDFX4.UGET_CODE = "SIZE_CODE";
			objDNRDTLM_TRANS_QTY.Name = "Txt_DNRDTLM_TRANS_QTY";
			objDNRDTLM_TRANS_QTY.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_QTY.Length = 12;
			objDNRDTLM_TRANS_QTY.Height = 0;
			// TRANS_QTY is the only fixed control with a Decimal_Point above zero.
			objDNRDTLM_TRANS_QTY.Decimal_Point = 2;
			objDNRDTLM_TRANS_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_QTY.Compulsory = true;
			objDNRDTLM_TRANS_QTY.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_QTY" );
			objDNRDTLM_TRANS_QTY.COLSPAN = 1;
			objDNRDTLM_TRANS_QTY.ROWSPAN = 1;
			objDNRDTLM_TRANS_QTY.Index =119000;
			objDNRDTLM_TRANS_QTY.NEW_LINE = true;
			objDNRDTLM_TRANS_QTY.NEW_CELL = true;
			objDNRDTLM_TRANS_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_QTY);
			objDNRDTLM_TRANS_REFX_NO.Name = "Txt_DNRDTLM_TRANS_REFX_NO";
			objDNRDTLM_TRANS_REFX_NO.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_REFX_NO.Length = 15;
			objDNRDTLM_TRANS_REFX_NO.Height = 0;
			objDNRDTLM_TRANS_REFX_NO.Decimal_Point = 0;
			objDNRDTLM_TRANS_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_REFX_NO.Compulsory = true;
			objDNRDTLM_TRANS_REFX_NO.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_REFX_NO" );
			objDNRDTLM_TRANS_REFX_NO.COLSPAN = 1;
			objDNRDTLM_TRANS_REFX_NO.ROWSPAN = 1;
			objDNRDTLM_TRANS_REFX_NO.Index =120000;
			objDNRDTLM_TRANS_REFX_NO.NEW_LINE = false;
			objDNRDTLM_TRANS_REFX_NO.NEW_CELL = true;
			objDNRDTLM_TRANS_REFX_NO.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_REFX_NO);
			objDNRDTLM_TRANS_RMK.Name = "Txt_DNRDTLM_TRANS_RMK";
			objDNRDTLM_TRANS_RMK.OnBlurEvents = "" ;
			objDNRDTLM_TRANS_RMK.Length = 80;
			objDNRDTLM_TRANS_RMK.Height = 0;
			objDNRDTLM_TRANS_RMK.Decimal_Point = 0;
			objDNRDTLM_TRANS_RMK.STATUS_CODE = "ADDNEW,UPDATE";
			objDNRDTLM_TRANS_RMK.Compulsory = false;
			objDNRDTLM_TRANS_RMK.Caption =_Captions.Caption(UID_CODE,"lbl_TRANS_RMK" );
			objDNRDTLM_TRANS_RMK.COLSPAN = 3;
			objDNRDTLM_TRANS_RMK.ROWSPAN = 1;
			objDNRDTLM_TRANS_RMK.Index =121000;
			objDNRDTLM_TRANS_RMK.NEW_LINE = true;
			objDNRDTLM_TRANS_RMK.NEW_CELL = true;
			objDNRDTLM_TRANS_RMK.LINE_REVEAL = false;
			oXForm.AddObject(objDNRDTLM_TRANS_RMK);
			#endregion Webs Object Define
			#region Web Object For CDF
			// Process runs before ZZCDFS is read. Each row then becomes one component: CDF_TP_CODE
			// D gives a date box, L a check box, N a float box, and any other code a text box.
			objZZCDF.Process();
			Ixlelin.Framework.Business.AComponent objCDFComponent;
			foreach(VContexts drw in objZZCDF.ZZCDFS )
			{
				if (drw.getValue("CDF_TP_CODE") =="D" )
				objCDFComponent = new Ixlelin.Framework.UI.WebDateBox();
				else if (drw.getValue("CDF_TP_CODE") =="L" )
				objCDFComponent = new Ixlelin.Framework.UI.WebCheckBox();
				else if (drw.getValue("CDF_TP_CODE") =="N" )
				objCDFComponent = new Ixlelin.Framework.UI.WebFloatBox();
				else
				objCDFComponent = new Ixlelin.Framework.UI.WebTextBox();
				// For example, a row with CDF_CODE X1, CDF_TP_CODE N, ORDINAL 150000 and
				// COLUMN_NULLABLE false yields a compulsory WebFloatBox named Txt_CDF_X1 with
				// Index 150000. Height is fixed at 1, unlike the fixed controls' 0.
				objCDFComponent.Name = "Txt_CDF_" + drw.getValue("CDF_CODE"  ) ;
				objCDFComponent.Length  = drw.getInteger("CDF_LENGTH" );
				objCDFComponent.Height  = 1;
				objCDFComponent.Decimal_Point = drw.getInteger("DECIMAL_POINT" );
				objCDFComponent.STATUS_CODE   = drw.getValue("STATUS_CODE" );
				objCDFComponent.Compulsory     = !drw.getBoolean("COLUMN_NULLABLE" );
				// A non-empty LABEL_ID is looked up as a caption for this UID. When it is empty,
				// the row's own CDF_NAME01 text is used.
				if (drw.getValue("LABEL_ID" ) != "" )
					objCDFComponent.Caption = _Captions.Caption(UID_CODE,drw.getValue("LABEL_ID"  ) );
				else
					objCDFComponent.Caption = drw.getValue("CDF_NAME01"  ) ;
				objCDFComponent.COLSPAN = 1;
				objCDFComponent.ROWSPAN = 1;
				// Index comes from the row's ORDINAL, while the fixed controls use 102000 to
				// 121000.
				objCDFComponent.Index   = drw.getInteger("ORDINAL" );
				objCDFComponent.NEW_LINE = true; 
				objCDFComponent.NEW_CELL = true;
				objCDFComponent.LINE_REVEAL = false;
				// Components are kept in _ZZCDFElect as well as added to the form, so they stay
				// reachable after OnInit.
				_ZZCDFElect.Add(objCDFComponent );
				oXForm.AddObject(objCDFComponent);
			}
			#endregion Web Object For CDF
			#region Web Object Define For Authorize
			// The security, stage and audit captions are named, captioned and passed to AuthObject
			// only when ZZLOGON_ID holds the SECURITY_CODE right for this UID. Otherwise none of
			// them joins the form.
			if (_DocsPermission.AccessRight (UID_CODE ,ZZLOGON_ID ,"SECURITY_CODE" ) ) 
			{
			// NEW_LINE is set true on codes 1, 3 and 5, the right, the add date and the change
			// date, and set false only on USTAGE_CODE. The rest keep the WebCaption default.
			objDNRDTLM_USECURITY_CODE1.NEW_LINE = true;
			objDNRDTLM_USECURITY_CODE1.Name = "Txt_DNRDTLM_USECURITY_CODE1";
			objDNRDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE1);
			objDNRDTLM_USECURITY_CODE2.Name = "Txt_DNRDTLM_USECURITY_CODE2";
			objDNRDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE2);
			objDNRDTLM_USECURITY_CODE3.NEW_LINE = true;
			objDNRDTLM_USECURITY_CODE3.Name = "Txt_DNRDTLM_USECURITY_CODE3";
			objDNRDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE3);
			objDNRDTLM_USECURITY_CODE4.Name = "Txt_DNRDTLM_USECURITY_CODE4";
			objDNRDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE4);
			objDNRDTLM_USECURITY_CODE5.NEW_LINE = true;
			objDNRDTLM_USECURITY_CODE5.Name = "Txt_DNRDTLM_USECURITY_CODE5";
			objDNRDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE5);
			objDNRDTLM_USECURITY_CODE6.Name = "Txt_DNRDTLM_USECURITY_CODE6";
			objDNRDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_CODE6);
			objDNRDTLM_USECURITY_RIGHT.NEW_LINE = true;
			objDNRDTLM_USECURITY_RIGHT.Name = "Txt_DNRDTLM_USECURITY_RIGHT";
			objDNRDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT" );
			oXForm.AuthObject(objDNRDTLM_USECURITY_RIGHT);
			objDNRDTLM_USTAGE_CODE.NEW_LINE = false;
			objDNRDTLM_USTAGE_CODE.Name = "Txt_DNRDTLM_USTAGE_CODE";
			objDNRDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE" );
			oXForm.AuthObject(objDNRDTLM_USTAGE_CODE);
			objDNRDTLM_UZADD_DATE.NEW_LINE = true;
			objDNRDTLM_UZADD_DATE.Name = "Txt_DNRDTLM_UZADD_DATE";
			objDNRDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE" );
			oXForm.AuthObject(objDNRDTLM_UZADD_DATE);
			objDNRDTLM_UZADD_USER.Name = "Txt_DNRDTLM_UZADD_USER";
			objDNRDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER" );
			oXForm.AuthObject(objDNRDTLM_UZADD_USER);
			objDNRDTLM_UZCHG_DATE.NEW_LINE = true;
			objDNRDTLM_UZCHG_DATE.Name = "Txt_DNRDTLM_UZCHG_DATE";
			objDNRDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE" );
			oXForm.AuthObject(objDNRDTLM_UZCHG_DATE);
			objDNRDTLM_UZCHG_USER.Name = "Txt_DNRDTLM_UZCHG_USER";
			objDNRDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER" );
			oXForm.AuthObject(objDNRDTLM_UZCHG_USER);
			}
			#endregion Web Object Define For Authorize
			#region Web Object for VFS
			// The directory code box is added for every logon, outside the access check.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption =_Captions.Caption(UID_CODE,"lbl_UXDIR_CODE" );
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true; 
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			#endregion Web Object for VFS
			#region Web Object Define Post Authorize
			objDNRDTLM_XUID_CODE.NEW_LINE = true;
			objDNRDTLM_XUID_CODE.Name = "Txt_DNRDTLM_XUID_CODE";
			objDNRDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE" );
			// The UID caption is added through AuthObject outside the access check, so it joins
			// the form for every logon, with its text fixed to UID_CODE.
			objDNRDTLM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objDNRDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE" );
			#endregion Web Object Define Post Authorize
			// Dependencies are processed only now, after all fixed, custom and authorize controls
			// are added. They go onto the form before the form goes into the window.
			xDepend.Process();
			oXForm.AddXDepend(xDepend.Depends);
			oWindow.AddWebForm(oXForm);
			// Grid setup: query QID08023B matches the ZZUSQL_CODE written to the status store,
			// pages hold 15 rows, and the grid starts in VIEW status.
			_WebCellsPanel.ZZMUKI_EDITION  = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf" ;
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID08023B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true ;
			_WebCellsPanel.DbName = DbName ;
			_WebCellsPanel.PageSize = 15;
			// The grid's OnInit runs before WxfLook_Up is set true. Its where clauses and Process
			// come later, in Render.
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up  = true;
			// Add WxfPanel to main form
			if (_WebCellsPanel.USQL_CODE != "") 
				oWindow.AddWxfPanel (_WebCellsPanel);
			// The window is initialised last, once the form, panels, lookup and grid are all
			// attached.
			oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
		}
		#endregion Define Panel
		/// <summary>
		/// Builds toolbars, hands the current view status and stage to the window and grid, filters
		/// the grid and writes the page. Everything it touches that needs Trans was wired up in
		/// OnInit.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// Execute for Panel Usage //
			objWebPanels.setValue("UID08023B","view_status",_WebCellsPanel.VIEW_STATUS );
			objWebPanels["UID08023B","stage"]= ZZVIEW_STAGEU_CODE;
			/** Add Tool/Function **/
			Ixlelin.Framework.UI.dbToolbar dbToolbar = new Ixlelin.Framework.UI.dbToolbar();
			// The main toolbar comes from the BASIC_POST button set, processed with the entity's
			// DATA_STATUS_CODE.
			dbToolbar.BTNS_CODE = "BASIC_POST;";
			dbToolbar.UID_CODE = UID_CODE;
			dbToolbar.Trans = Trans;
			dbToolbar.DATA_STATUS_CODE = _UID08023BEntity.DATA_STATUS_CODE;
			dbToolbar.Process();
			objWebBTNS = dbToolbar.XWebBTNS;
			// FUNS button set for UID08023B_FUNS and Basic_VFS, processed with the same Trans and
			// entity status.
			Ixlelin.Framework.ZZBTNS xBTNS = new Ixlelin.Framework.ZZBTNS();
			xBTNS.BTNS_CODE = "UID08023B_FUNS;Basic_VFS";
			xBTNS.UID_CODE = UID_CODE;
			xBTNS.BTN_CLASS_CODE = "FUNS";
			xBTNS.Trans = Trans;
			xBTNS.DATA_STATUS_CODE = _UID08023BEntity.DATA_STATUS_CODE;
			xBTNS.Process();
			if (xBTNS.BTNS != null ) 
			{
			}
			// The PRINT set also takes the current stage.
			Ixlelin.Framework.ZZBTNS zBTNS = new Ixlelin.Framework.ZZBTNS();
			zBTNS.BTNS_CODE = "ADVANCE;UID08023B";
			zBTNS.UID_CODE = UID_CODE;
			zBTNS.BTN_CLASS_CODE = "PRINT";
			zBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			zBTNS.Trans = Trans;
			zBTNS.DATA_STATUS_CODE = _UID08023BEntity.DATA_STATUS_CODE;
			zBTNS.Process();
			if (zBTNS.BTNS != null ) 
			{
			}
			// The window's toolbar is the XWebBTNS that dbToolbar produced above.
			oWindow.AddToolBar(objWebBTNS);
			// The stage caption text is refreshed from the current stage on every render, whether
			// or not the caption joined the form.
			objDNRDTLM_USTAGE_CODE.Text =ZZVIEW_STAGEU_CODE;
			// View status and stage are written back to the status store, which the window
			// receives as WindowsStatus below.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			/* WxfPanel IS Exists */
			_WebCellsPanel.Trans = Trans;
			// The grid gets the same status, stage and event arguments, and its Pointer_Value is
			// the entity's PK_DATA.
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			_WebCellsPanel.Pointer_Value =  _UID08023BEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != "") 
			{
			  // Grid rows are limited to those whose DNRDTLM.DN_NO equals the XDN_NO value stored
			  // under panel UID08023A in the shared panel store.
			  _WebCellsPanel.AddSimpleWhereClause("DNRDTLM", "DN_NO", objWebPanels["UID08023A","XDN_NO"]);
			// The quick lookup applies only when both the chosen option and the search value are
			// non-empty.
			if (_WebOption.Text  != "" && _WebLookup.Text != "") 
			{
			    // dynOptions starts with a semicolon and lists the same 13 columns as the option
			    // chooser, from ;DNRDTLM.DN_NO through ;DNRDTLM.TRANS_RMK.
			    string dynOptions = "";
			dynOptions = dynOptions + ";DNRDTLM.DN_NO";
			dynOptions = dynOptions + ";DNRDTLM.DN_DT";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_DO_DT";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_DO_NO";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_SO_DT";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_SO_NO";
			dynOptions = dynOptions + ";DNRDTLM.ITEM_NO";
			dynOptions = dynOptions + ";DNRDTLM.UOM_CODE";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_UDFX1";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_UDFX3";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_UDFX4";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_REFX_NO";
			dynOptions = dynOptions + ";DNRDTLM.TRANS_RMK";
			Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
			    // There are three cases. Option text that already holds a semicolon is passed as a
			    // column list under ZZLOOKUP_ANY_COLUMN. The bare key ZZLOOKUP_ANY_COLUMN expands
			    // to dynOptions. Anything else is treated as one column with an empty first
			    // argument; for example, option DNRDTLM.ITEM_NO with search A1 calls
			    // AddXWhereClause with "", DNRDTLM.ITEM_NO and A1.
			    if (_WebOption.Text.IndexOf(";") >= 0)
			    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
			else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
			    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", dynOptions, _WebLookup.Text);
			else
				_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
			}
			}
			// Process runs after every where clause has been added.
			_WebCellsPanel.Process();
			// The window gets the status store, this UID, an empty template, Trans and the
			// Exceptions list, then renders into the writer.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE  = "UID08023B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}
		/// <summary>
		/// Swapping the entity changes what setValue, getValue and the toolbars in Render work on.
		/// </summary>
		public UID08023BE Entity
		{
			get{ return _UID08023BEntity; }
			set{ _UID08023BEntity = value; }
		}
		/// <summary>
		/// Search value for the quick lookup. Render applies it only together with a non-empty
		/// ZZWebOption.
		/// </summary>
		public string ZZLookup
		{
			get
			{ 
				return _WebLookup.Text ;
			}
			set
			{
				_WebLookup.Text  = value;
			}
		}
		/// <summary>
		/// The chosen lookup key: a single column such as DNRDTLM.ITEM_NO, the key
		/// ZZLOOKUP_ANY_COLUMN, or a semicolon-separated list of columns.
		/// </summary>
		public string ZZWebOption
		{
			get
			{ 
				return _WebOption.Text ;
			}
			set
			{
				_WebOption.Text  = value;
			}
		}
		/// <summary>
		/// OnInit assigns the backing field from dbTab, so a value set before OnInit is replaced.
		/// </summary>
		public Ixlelin.Framework.UI.WebPanels ZZPanels
		{
			get{ return objWebPanels; }
			set{ objWebPanels = value; }
		}
		#region Default Properties
		/// <summary>
		/// OnInit sets this from ZZGeneral.DbName, overwriting any earlier value.
		/// </summary>
		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; } 
		}
		/// <summary>
		/// OnInit overwrites this from the status store before it is used.
		/// </summary>
		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; } 
		}
		/// <summary>
		/// OnInit overwrites this with the live entry's LOGON_ID.
		/// </summary>
		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID ; }
			set { _ZZLOGON_ID = value; } 
		}
		public string ZZEventOpts
		{
			get { return _ZZEventOpts ; }
			set { _ZZEventOpts = value; } 
		}
		/// <summary>
		/// Read from the status store in OnInit and written back to it in Render. A value set
		/// between the two is what the window and grid receive.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE ; }
			set { _ZZVIEW_STATUS_CODE = value; } 
		}
		public string ZZVIEW_STAGEU_CODE
		{
			get { return _ZZVIEW_STAGEU_CODE ; }
			set { _ZZVIEW_STAGEU_CODE = value; } 
		}
		public string ZZEventStatus
		{
			get { return _ZZEventStatus ; }
			set { _ZZEventStatus = value; } 
		}
		public string ZZEventStage
		{
			get { return _ZZEventStage ; }
			set { _ZZEventStage = value; } 
		}
		public string ZZEventArgs
		{
			get { return _ZZEventArgs ; }
			set { _ZZEventArgs = value; } 
		}
		/// <summary>
		/// A value set before OnInit is replaced by the status store's LOGON_LANG, or by the live
		/// entry's when that is empty.
		/// </summary>
		public string LOGON_LANG
		{
			get { return _LOGON_LANG ; }
			set { _LOGON_LANG = value; } 
		}
		public string ATVT_CODE
		{
			get { return _ATVT_CODE ; }
			set { _ATVT_CODE = value; } 
		}
		/// <summary>
		/// Render does not read this; it uses the entity's own DATA_STATUS_CODE.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE ; }
			set { _DATA_STATUS_CODE = value; } 
		}
		#endregion Default Properties
	}
}
