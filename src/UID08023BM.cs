/*
 * Handles one detail record type (DNRDTLMEntity, keyed by DN_DT) that belongs to a header record
 * (DNRHDTMEntity, keyed by DN_NO), with defaulting, checking, browsing, list search, insert,
 * update, delete and a posting step. Initialize must run first, since it hands Trans, ZZLiveBlock
 * and ZZLOGON_ID to the helper objects that every other method uses. Default and the read methods
 * fill display fields from the header, SORDTLM and PARTBLM rows. Verify checks required fields and
 * referenced codes, and AddNew and Update save only when it leaves no exceptions. UserDefine sets
 * the header's ODTP_STATUS to "C", raises each referenced SORDTLM line's DN_REQ_QTY and issues one
 * ZZTRANTBM transaction per line. Most problems are returned in the entity's Exceptions, but
 * header-state problems are thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;
using Ixlelin.UserDefine;


namespace Ixlelin.UserPanel
{
	/// <summary>
	/// BLogic supplies the Trans, ZZLiveBlock and ZZLOGON_ID members that every method reads. The
	/// instance also keeps scratch query fields, so each call's queries overwrite those of the call
	/// before.
	/// </summary>
	public class UID08023BM : BLogic
	{
		/// <summary>
		/// Used as the tag for every trace line and as the UID_CODE handed to ZZTRANTBM in
		/// UserDefine. It differs from the "UID08023B" code used for permission checks, the stored
		/// query and the serial prefix.
		/// </summary>
		private const String ZFILE_NAME = "UID08023BM";
		
		/// <summary>
		/// Scratch query state shared by all lookups in every method. Each lookup replaces
		/// objRetrieveEntity and objCondition and refills objEntityContainer, so after any call
		/// they hold only the last query made.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List <EntityObject> objEntityContainer;
		private Condition objCondition;
		
		/// <summary>
		/// Supplies per-field default values in Default. The constructor sets its UID_CODE, and
		/// Initialize sets its Trans, ZZLiveBlock and ZZLOGON_ID.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Data permission helper shared by every lookup. The lookups set its TABLE_NAME to the
		/// table they query before passing their condition to it, so at any moment the field holds
		/// whatever the latest lookup set.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Answers the per-screen ACCESS, ADDNEW, UPDATE and DELETE checks. The user id is passed
		/// on each call rather than stored in the helper.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Read only by Retrieves, for the ZZOrderByAsc setting that decides the browse direction.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();
		/// <summary>
		/// Formats the ZADD_DATE and ZCHG_DATE values into the string fields UZADD_DATE and
		/// UZCHG_DATE.
		/// </summary>
		private XConvert _Convert = new XConvert();
		
		private const string IXLELIN_EDITION = "MIN";
		
		public UID08023BM()
		{
			// Fixed screen code for the defaults helper. It is set at construction so it is in
			// place before Initialize or any Default call.
			objDefault.UID_CODE = "UID08023B";
		}
		
		/// <summary>
		/// Copies the inherited Trans, ZZLiveBlock and ZZLOGON_ID into the helper objects. Those
		/// base members must therefore already be set, and this method must run before any other,
		/// because nothing else in this class gives the helpers a transaction. Each helper receives
		/// only some members: _DocsPermission gets no logon id, and _Setting gets no ZZLiveBlock.
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock	= ZZLiveBlock;
			objDefault.Trans		= Trans;
			objDefault.ZZLOGON_ID	= ZZLOGON_ID;
			
			_Convert.ZZLiveBlock	= ZZLiveBlock;
			_Convert.Trans			= Trans;
			
			_DataPermission.ZZLiveBlock = ZZLiveBlock;
			_DataPermission.Trans		= Trans;
			_DataPermission.TABLE_NAME	= "DNRDTLM";
			_DataPermission.ZZLOGON_ID	= this.ZZLOGON_ID;
			// Loads the data access right once for DNRDTLM at start-up. AddNew repeats this load
			// with the same table before it reads ACCESS_AUTH.
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock	= ZZLiveBlock;
			_DocsPermission.Trans		= Trans;
			_Setting.ZZLOGON_ID			= ZZLOGON_ID;
			_Setting.Trans				= Trans;
		}
		
		/// <summary>
		/// Checks one entity in place and returns the same object. It adds a DataMiss exception for
		/// each required field that is empty, then looks up each non-empty code in its own table
		/// with the data permission condition applied. A found, verified row replaces the field
		/// with the stored value; a missing or unverified row adds DataNotFd carrying the input
		/// value. Checks never stop early, so all problems are reported together, and callers test
		/// Exceptions.Count afterwards.
		/// </summary>
		public UID08023BE Verify( UID08023BE _Entity)
		{
			
			// Remove white space
			_Entity.DN_DT		= _Entity.DN_DT.Trim();
			
			// The required fields are DN_NO, TRANS_SO_DT, TRANS_SO_NO, TRANS_QTY and
			// TRANS_REFX_NO. An empty one gets DataMiss with an empty value. Each table lookup
			// below runs only for a field that is non-empty at that point.
			if( Util.IsNullOrEmpty( _Entity.DN_NO) )
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_NO", "DataMiss", ""));
			}
			if( Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_DT", "DataMiss", ""));
			}
			if( Util.IsNullOrEmpty( _Entity.TRANS_SO_NO) )
			{
				_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_NO", "DataMiss", ""));
			}
			if( Util.IsNullOrEmpty( _Entity.TRANS_QTY) )
			{
				_Entity.Exceptions.Add( new LogisticException( "TRANS_QTY", "DataMiss", ""));
			}
			if( Util.IsNullOrEmpty( _Entity.TRANS_REFX_NO) )
			{
				_Entity.Exceptions.Add( new LogisticException( "TRANS_REFX_NO", "DataMiss", ""));
			}
			
	
			// DN_NO must name a header row in DNRHDTM. Top is 1 because only the first match is
			// read.
			if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
			{
					objRetrieveEntity		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
					objRetrieveEntity.Top	= 1;
					objCondition			= objRetrieveEntity.NewCondition();
					objCondition.Equals( "DN_NO", _Entity.DN_NO);
		
					_DataPermission.TABLE_NAME = "DNRHDTM";
					_DataPermission.AccessCondition(objCondition);
		
					objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
					
					// Here and in every lookup below, no row and an unverified row are reported
					// the same way: DataNotFd with the value the caller sent.
					if( objEntityContainer.Count == 0)
					{
						_Entity.Exceptions.Add( new LogisticException( "DN_NO", "DataNotFd", _Entity.DN_NO));
					}
					else
					{
						DNRHDTMEntity objEntity = (DNRHDTMEntity) objEntityContainer[0];
						
						if( objEntity.Verified == true )
						{
							_Entity.DN_NO = objEntity.DN_NO;
						}
						else
						{
							_Entity.Exceptions.Add( new LogisticException( "DN_NO", "DataNotFd", _Entity.DN_NO));
						}
					}
			}			
			
                        
			// The SORDTLM row found by SO_DT also supplies ITEM_NO and TRANS_SO_NO, overwriting
			// what the caller sent. This check must therefore stay before the SO_NO and ITEM_NO
			// checks, which then test the values taken from this row. Example: the input
			// TRANS_SO_NO is "A" but the SO_DT row holds SO_NO "B", so the next lookup checks "B".
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( SORDTLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "SO_DT", _Entity.TRANS_SO_DT);
		
				_DataPermission.TABLE_NAME = "SORDTLM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_DT", "DataNotFd", _Entity.TRANS_SO_DT));
				}
				else
				{
					SORDTLMEntity objEntity = (SORDTLMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.TRANS_SO_DT = objEntity.SO_DT;
						_Entity.ITEM_NO = objEntity.ITEM_NO;
						_Entity.TRANS_SO_NO = objEntity.SO_NO;
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_DT", "DataNotFd", _Entity.TRANS_SO_DT));
					}
				}
				
			}			
                        
			// Checks TRANS_SO_NO against SORHDTM. When the SORDTLM lookup above succeeded, this is
			// the SO_NO taken from that row rather than the caller's value.
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_NO) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( SORHDTMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "SO_NO", _Entity.TRANS_SO_NO);
		
				_DataPermission.TABLE_NAME = "SORHDTM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_NO", "DataNotFd", _Entity.TRANS_SO_NO));
				}
				else
				{
					SORHDTMEntity objEntity = (SORHDTMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.TRANS_SO_NO = objEntity.SO_NO;
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "TRANS_SO_NO", "DataNotFd", _Entity.TRANS_SO_NO));
					}
				}
				
			}			
			
			
			
			// ITEM_NO is checked only when it has a value, either from the caller or from the
			// SORDTLM row above. It is not among the required fields.
			if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
				
				_DataPermission.TABLE_NAME = "PARTBLM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
				}
				else
				{
					PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.ITEM_NO = objEntity.ITEM_NO;
						
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
					}
				}
				
			}
			
			
			if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
				
				_DataPermission.TABLE_NAME = "PARTBLM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
				}
				else
				{
					PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.ITEM_NO = objEntity.ITEM_NO;
						
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
					}
				}
				
			}		
			
			
			// UOM_CODE is optional; when present it must exist in UOMTBLM.
			if( !Util.IsNullOrEmpty( _Entity.UOM_CODE) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( UOMTBLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "UOM_CODE", _Entity.UOM_CODE);
				
				_DataPermission.TABLE_NAME = "UOMTBLM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
				}
				else
				{
					UOMTBLMEntity objEntity = (UOMTBLMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.UOM_CODE = objEntity.UOM_CODE;
						
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
					}
				}
				
			}			
			
			// TRANS_UDFX1 is checked as a location code together with WH_CODE, so the pair must
			// match one WHLOCTM row. Verify never fills WH_CODE itself, so it must already come
			// from the caller, Default or a retrieve. On success both fields take the stored
			// values.
			if( !Util.IsNullOrEmpty( _Entity.TRANS_UDFX1) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( WHLOCTMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "LOC_CODE", _Entity.TRANS_UDFX1);
				objCondition.Equals( "WH_CODE", _Entity.WH_CODE);
				
				_DataPermission.TABLE_NAME = "WHLOCTM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
				}
				else
				{
					WHLOCTMEntity objEntity = (WHLOCTMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.TRANS_UDFX1 = objEntity.LOC_CODE;
						_Entity.WH_CODE = objEntity.WH_CODE;
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
					}
				}
				
			}
			
			// TRANS_UDFX3 is checked as a COLORTM code here, and TRANS_UDFX4 below as a SIZECDM
			// code. Both are optional.
			if( !Util.IsNullOrEmpty( _Entity.TRANS_UDFX3) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( COLORTMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "COLOR_CODE", _Entity.TRANS_UDFX3);
				
				_DataPermission.TABLE_NAME = "COLORTM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
				}
				else
				{
					COLORTMEntity objEntity = (COLORTMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.TRANS_UDFX3 = objEntity.COLOR_CODE;
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
					}
				}
				
			}
			
			
			if( !Util.IsNullOrEmpty( _Entity.TRANS_UDFX4) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( SIZECDMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "SIZE_CODE", _Entity.TRANS_UDFX4);
				
				_DataPermission.TABLE_NAME = "SIZECDM";
				_DataPermission.AccessCondition(objCondition);
		
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
				
				if( objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
				}
				else
				{
					SIZECDMEntity objEntity = (SIZECDMEntity) objEntityContainer[0];
					
					if( objEntity.Verified == true )
					{
						_Entity.TRANS_UDFX4 = objEntity.SIZE_CODE;
					}
					else
					{
						_Entity.Exceptions.Add( new LogisticException( "TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
					}
				}
				
			}			
			
			
						
			// The same instance that came in is returned, with normalized values and any
			// exceptions added.
			return _Entity;
		}
		
		/// <summary>
		/// Runs Verify on each entity in order and collects the results in a new list. Because
		/// Verify returns its argument, the new list holds the same objects as the input. An empty
		/// input gives an empty list; a null input throws at the foreach.
		/// </summary>
		public List<UID08023BE> Verify( List<UID08023BE> _Entitys)
		{
			List<UID08023BE> __Entitys = new List<UID08023BE> ();
			foreach( UID08023BE _Entity in _Entitys)
			{
				__Entitys.Add( Verify( _Entity));
			}
			return __Entitys;
		}
		
		/// <summary>
		/// Fills the entity for entry or display. Each field first goes through
		/// objDefault.getDefault with its current value, then related rows overwrite some fields.
		/// Unlike Verify, failed lookups add nothing to Exceptions, and the fields simply keep
		/// their defaulted values. Returns the same object it was given.
		/// </summary>
		public UID08023BE Default( UID08023BE _Entity)
		{
			// Defaults are applied before the lookups, so a defaulted DN_NO or TRANS_SO_DT is what
			// the lookups below search with.
			_Entity.DN_DT		= objDefault.getDefault( "DN_DT", _Entity.DN_DT);
			_Entity.SERIAL_NO		= objDefault.getDefault( "SERIAL_NO", _Entity.SERIAL_NO);
			_Entity.TRANS_CODE		= objDefault.getDefault( "TRANS_CODE", _Entity.TRANS_CODE);
			_Entity.WH_CODE		= objDefault.getDefault( "WH_CODE", _Entity.WH_CODE);
			_Entity.TRANS_DATE		= objDefault.getDefault( "TRANS_DATE", _Entity.TRANS_DATE);
			_Entity.TRANS_DO_DT		= objDefault.getDefault( "TRANS_DO_DT", _Entity.TRANS_DO_DT);
			_Entity.TRANS_DO_NO		= objDefault.getDefault( "TRANS_DO_NO", _Entity.TRANS_DO_NO);
			_Entity.TRANS_SO_DT		= objDefault.getDefault( "TRANS_SO_DT", _Entity.TRANS_SO_DT);
			_Entity.TRANS_SO_NO		= objDefault.getDefault( "TRANS_SO_NO", _Entity.TRANS_SO_NO);
			_Entity.ITEM_NO		= objDefault.getDefault( "ITEM_NO", _Entity.ITEM_NO);
			_Entity.ITEM_NAME01		= objDefault.getDefault( "ITEM_NAME01", _Entity.ITEM_NAME01);
			_Entity.UOM_CODE		= objDefault.getDefault( "UOM_CODE", _Entity.UOM_CODE);
			_Entity.ITEM_NAME02		= objDefault.getDefault( "ITEM_NAME02", _Entity.ITEM_NAME02);

			_Entity.TRANS_UDFX1		= objDefault.getDefault( "TRANS_UDFX1", _Entity.TRANS_UDFX1);
			_Entity.TRANS_UDFX3		= objDefault.getDefault( "TRANS_UDFX3", _Entity.TRANS_UDFX3);
			_Entity.TRANS_UDFX4		= objDefault.getDefault( "TRANS_UDFX4", _Entity.TRANS_UDFX4);
			_Entity.TRANS_QTY		= objDefault.getDefault( "TRANS_QTY", _Entity.TRANS_QTY);
			
			_Entity.TRANS_REFX_NO		= objDefault.getDefault( "TRANS_REFX_NO", _Entity.TRANS_REFX_NO);
			_Entity.TRANS_RMK		= objDefault.getDefault( "TRANS_RMK", _Entity.TRANS_RMK);
			
			
			
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.DN_NO=" + _Entity.DN_NO);  
			// A verified DNRHDTM header supplies TRANS_CODE, TRANS_DATE, TRANS_REFX_NO and
			// WH_CODE, replacing any defaults set above. This is one source of the WH_CODE that
			// Verify's location check later pairs with TRANS_UDFX1.
			if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "DN_NO", _Entity.DN_NO);
	
				_DataPermission.TABLE_NAME = "DNRHDTM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "DNRHDTM" + objEntityContainer.Count);                                
				// Only the first row is used. The empty else branches leave the fields as they
				// were defaulted.
				if( objEntityContainer.Count >= 1)
				{
					DNRHDTMEntity objEntity = (DNRHDTMEntity) objEntityContainer[0];

					if( objEntity.Verified == true )
					{
						_Entity.DN_NO = objEntity.DN_NO;
						_Entity.TRANS_CODE = objEntity.TRANS_CODE;
						_Entity.TRANS_DATE = objEntity.TRANS_DATE;
						_Entity.TRANS_REFX_NO = objEntity.TRANS_REFX_NO;
						_Entity.WH_CODE = objEntity.WH_CODE;

					}
					else
					{
					}
				}
				else
				{
				}
			}
			
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
                        
                        
			// As in Verify, the SORDTLM row fills ITEM_NO and TRANS_SO_NO, which the item lookups
			// below then use.
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( SORDTLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "SO_DT", _Entity.TRANS_SO_DT);
	
				_DataPermission.TABLE_NAME = "SORDTLM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "SORDTLM" + objEntityContainer.Count);                                
				if( objEntityContainer.Count >= 1)
				{
					SORDTLMEntity objEntity = (SORDTLMEntity) objEntityContainer[0];

					if( objEntity.Verified == true )
					{
						_Entity.TRANS_SO_DT = objEntity.SO_DT;
						_Entity.ITEM_NO = objEntity.ITEM_NO;
						_Entity.TRANS_SO_NO = objEntity.SO_NO;

					}
					else
					{
					}
				}
				else
				{
				}
			}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
			// This lookup is guarded by TRANS_SO_DT but matches on ITEM_NO. On a hit it fills both
			// item names and UOM_CODE from PARTBLM.
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
	
				_DataPermission.TABLE_NAME = "PARTBLM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);                                
				if( objEntityContainer.Count >= 1)
				{
					PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];

					if( objEntity.Verified == true )
					{
						_Entity.ITEM_NO = objEntity.ITEM_NO;
						_Entity.ITEM_NAME01 = objEntity.ITEM_NAME01;
						_Entity.ITEM_NAME02 = objEntity.ITEM_NAME02;
						_Entity.UOM_CODE = objEntity.UOM_CODE;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.ITEM_NO=" + _Entity.ITEM_NO);                        

                        // Repeats the PARTBLM lookup whenever ITEM_NO has a value. Item names and
                        // UOM_CODE are therefore filled even when TRANS_SO_DT is empty and the
                        // previous block did not run.
                        if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
                        {
                                objRetrieveEntity               = new CriteriaRetrieve( typeof( PARTBLMEntity));
                                objRetrieveEntity.Top   = 1;
                                objCondition                    = objRetrieveEntity.NewCondition();
                                objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
    
                                _DataPermission.TABLE_NAME = "PARTBLM";
                                _DataPermission.AccessCondition(objCondition);
    
                                objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);                   
                                if( objEntityContainer.Count >= 1)
                                {
                                        PARTBLMEntity objEntity = (PARTBLMEntity) objEntityContainer[0];

                                        if( objEntity.Verified == true )
                                        {
                                                _Entity.ITEM_NO = objEntity.ITEM_NO;
                                                _Entity.ITEM_NAME01 = objEntity.ITEM_NAME01;
                                                _Entity.ITEM_NAME02 = objEntity.ITEM_NAME02;
                                                _Entity.UOM_CODE = objEntity.UOM_CODE;
                                        }
                                        else
                                        {
                                        }
                                }
                                else
                                {
                                }
                        }

			
			
			return _Entity;
		}
		
		/// <summary>
		/// Applies Default to each entity in order and returns a new list of the same objects.
		/// </summary>
		public List<UID08023BE> Default( List<UID08023BE> _Entitys)
		{
			List<UID08023BE> __Entitys = new List<UID08023BE> ();
			
			foreach( UID08023BE _Entity in _Entitys)
			{
				__Entitys.Add( Default( _Entity));
			}
			
			return __Entitys;
		}
		
		
		/// <summary>
		/// Builds a result grid for a list view. After the ACCESS check it prepares the stored
		/// query QID08023B, adds up to three extra filters from the event data, runs the query and
		/// copies each row into a Wxf table returned in _Entity.Wxf. Each grid row also gets
		/// PK_DATA, a key string built from its primary-key columns.
		/// </summary>
		public UID08023BE Search( XEventArgs objEventArgs, UID08023BE _Entity)
		{
			
			// Without the ACCESS right, a NotAccessRight exception is added and the entity is
			// returned with its Wxf untouched.
			if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotAccessRight", ""));
				return _Entity;
			}
			
			ZZSQLStatement	objSQLStatement = new ZZSQLStatement();
			objSQLStatement.Trans			= Trans;
			objSQLStatement.UID_CODE		= "UID08023B";
			objSQLStatement.ZZLiveBlock		= ZZLiveBlock;

			objSQLStatement.Restrict	= objEventArgs.Top + 1;
			objSQLStatement.Process( "QID08023B");

			ZZQLite	objQLite = objSQLStatement.oZZQLite;		
            // Each filter takes its column from T1 to T3 and its value from V1 to V3 in the event
            // data. Make runs after all three filters are added and before SQLStatement is read.
            objQLite.AddXWhereClause( "",  objEventArgs.Data[ "T1"], objEventArgs.Data[ "V1"]);
            objQLite.AddXWhereClause( "",  objEventArgs.Data[ "T2"], objEventArgs.Data[ "V2"]);
            objQLite.AddXWhereClause( "",  objEventArgs.Data[ "T3"], objEventArgs.Data[ "V3"]);
            objQLite.Make();
            
			QueryRows	objQueryRows	= new QueryRows( Trans);

			objQueryRows.CommandText		= objQLite.SQLStatement;

			objQueryRows.Top				= objEventArgs.Top;
			objQueryRows.Open();
		
			Wxf	objWxf	= new Wxf();

			// Columns are declared once from AttributeMappings before any row is added. The same
			// mapping order is used for every row below.
			objWxf.XDeclareStart();
			foreach( AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
			{
				objWxf.XDeclare(objAttributeMapping);
			}
			objWxf.XDeclareFinal();

			ZZCOLUMN ZCOLUMN			= new ZZCOLUMN();
			ZCOLUMN.Trans				= Trans;
			String K_DATA			= "";
			// Walks the result set until EOF; each pass adds one Wxf row.
			for (;!objQueryRows.EOF; objQueryRows.MoveNext()) 
			{
				K_DATA		= "";

				objWxf.AddNew();
				int iColumn=0;
				// objQueryRows is read by position, so the i-th mapping takes the i-th result
				// column. This relies on the query's columns being in AttributeMappings order.
				foreach( AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
				{
					Object xValue = objQueryRows[iColumn];

					objWxf[ objAttributeMapping.Name]	= xValue; 

					// ZCOLUMN is reused for every column. getDefault loads the metadata for this
					// table and column, and PK_COLUMN_BIT then reflects that column only.
					ZCOLUMN.getDefault( objAttributeMapping.TableName, objAttributeMapping.ColumnName);
		
					if( ZCOLUMN.PK_COLUMN_BIT)
					{
						// K_DATA joins each primary-key column as a Base64 string of
						// "COLUMN=value", with a "|" only between entries. Example: key columns A
						// and B give Base64("A=v1") + "|" + Base64("B=v2"). One key column gives a
						// single encoded part with no separator, and a row with no key columns
						// gets an empty string.
						if( K_DATA != "")
						{
							K_DATA	= K_DATA+ "|"; 
						}
						K_DATA = K_DATA + ZZGeneral.Base64Encoder( objAttributeMapping.ColumnName + "=" + xValue);
					}				
					iColumn++;
				}
				// K_DATA was reset at the top of the row, so each row's PK_DATA holds only its own
				// key.
				objWxf.PK_DATA = K_DATA;
				objWxf.Update();
				
				
			}
		
			objQueryRows.Close();
			
			
			_Entity.Wxf	= objWxf;
			return _Entity;
		}
		/// <summary>
		/// Loads one DNRDTLM row for browsing. UDEF_CODE picks the filter and sort on DN_DT, at
		/// most Top rows are read, and the first becomes the displayed record. An empty result
		/// becomes a DataEOF, DataBOF or DataBlank exception depending on the action. A found row
		/// is copied into the entity, enriched from its header, SORDTLM and PARTBLM rows, and
		/// marked Verified.
		/// </summary>
		public UID08023BE Retrieves( XEventArgs objEventArgs,UID08023BE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotAccessRight", ""));
				return _Entity;
			}
			
			List<UID08023BE> _UID08023BEs = new List<UID08023BE> ();
			
			CriteriaRetrieve	objRetrieveEntity	= new CriteriaRetrieve( typeof( DNRDTLMEntity));
			objRetrieveEntity.Top	= objEventArgs.Top;
			objCondition		= objRetrieveEntity.NewCondition();
			// bOrderByAsc fixes the meaning of first and next. When it is false, FIRST sorts
			// descending and NEXT moves to smaller DN_DT values.
			Boolean bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");			

			switch ( objEventArgs.UDEF_CODE)
			{
			// FIRST and LAST use the same ordering, flipped, with no filter, so the first row read
			// is one end or the other of the DN_DT order.
			case "FIRST":
				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			case "LAST":
				objRetrieveEntity.OrderBy( "DN_DT",  !bOrderByAsc);
				break;
			// NEXT uses P_DATA as the boundary when it is set, and the current DN_DT otherwise.
			// Example with ascending order and DN_DT "D5": the condition is DN_DT > "D5" sorted
			// ascending, so the first row read is the one right after D5.
			case "NEXT":
				if( _Entity.P_DATA == "")
				{ 
					if(bOrderByAsc)
					{
						objCondition.GreaterThan( "DN_DT", _Entity.DN_DT);
					}
					else
					{
						objCondition.LessThan( "DN_DT", _Entity.DN_DT);
					}
				}
				else
				{
					if(bOrderByAsc)
						objCondition.GreaterThan( "DN_DT", _Entity.P_DATA);
					else
						objCondition.LessThan( "DN_DT", _Entity.P_DATA);
				}
				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			// PREV mirrors NEXT but always uses DN_DT and reverses the sort. With ascending order
			// and DN_DT "D5" this gives DN_DT < "D5" sorted descending, so the first row is the
			// one right before D5.
			case "PREV":
				if( bOrderByAsc)
				{
					objCondition.LessThan( "DN_DT", _Entity.DN_DT);
				}
				else
				{
					objCondition.GreaterThan( "DN_DT", _Entity.DN_DT);
				}
				objRetrieveEntity.OrderBy( "DN_DT",  !bOrderByAsc);
				break;
			// CANCEL reloads from the start of the sort order with no filter.
			case "CANCEL":
				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			// LOOKUP adds an expression for each column named in LOOKUP_COLUMN_NAME, all with the
			// same LOOKUP_DATA.
			case "LOOKUP":
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "...LOOKUP_COLUMN_NAME...["+ objEventArgs.Data["LOOKUP_COLUMN_NAME"]);  
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "...LOOKUP_DATA...["+ objEventArgs.Data["LOOKUP_DATA"]);                                                             

				String LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"], LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];

				// A ";" is appended before splitting, so "A;B" becomes "A;B;". Split then gives
				// "A", "B" and a final empty string, and the loop visits all three.
				LOOKUP_COLUMN_NAME	= LOOKUP_COLUMN_NAME + ";";
				String []LOOKUP_COLUMNS = LOOKUP_COLUMN_NAME.Split( ';');

				for( int iLoop = 0; iLoop < LOOKUP_COLUMNS.Length; iLoop ++)
				{
					String LOOKUP_COLUMN = LOOKUP_COLUMNS[ iLoop];

					// When the event data holds more than one entry, each column's expression goes
					// into its own condition made by objCondition.NewCondition(). Otherwise the
					// expression is added to objCondition itself.
					if( objEventArgs.Data.Count > 1)
					{
						Condition objXCondition	= objCondition.NewCondition();
						objXCondition.Expression( LOOKUP_COLUMN, LOOKUP_DATA);
					}
					else
					{
						objCondition.Expression( LOOKUP_COLUMN, LOOKUP_DATA);
					}
				}

				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			// ACTIVETAB and any unlisted code filter on the exact DN_DT when one is given. An
			// empty DN_DT adds no filter and reads from the start of the sort order.
			case "ACTIVETAB":
                		if( _Entity.DN_DT != "")
	                		objCondition.Equals( "DN_DT", _Entity.DN_DT);
				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			default:
                		if( _Entity.DN_DT != "")
	               		 	objCondition.Equals( "DN_DT", _Entity.DN_DT);
				objRetrieveEntity.OrderBy( "DN_DT",  bOrderByAsc);
				break;
			}

			// The permission condition and the DN_NO filter are added after the switch, so every
			// action is limited to rows with the given DN_NO whenever DN_NO is set.
			_DataPermission.AccessCondition(objCondition);
			if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
      		 	objCondition.Equals( "DN_NO",  _Entity.DN_NO);

			List<DNRDTLMEntity> objEntitys	= Trans.RetrieveEntitys< DNRDTLMEntity>( objRetrieveEntity);                                
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "...123456...["+ objEntitys.Count);

			// Zero rows are reported by action. NEXT gives DataEOF, PREV DataBOF, and FIRST and
			// LAST DataBlank, each returning at once. LOOKUP and ACTIVETAB return the entity
			// unchanged. Any other action, including CANCEL, reaches the last empty branch, where
			// only CANCEL is marked Verified.
			if( objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if( objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if( objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if( objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
			{
			
			}
			else if( objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
			{
			}
			else if (objEntitys.Count == 0)
			{
				if( objEventArgs.UDEF_CODE == "CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else
			{
				// Only the first row is shown. With Top above 1, the other rows are read and
				// dropped.
				DNRDTLMEntity objEntity			= objEntitys[0];

				// This sets a flag on the ZZTrace type itself, so debug logging stays on for later
				// calls, not only this one.
				ZZTrace.IXLELIN_DEBUG_LOG = true;

				// Copies the stored row over the entity, including the audit users, the formatted
				// audit dates and the six security codes, which go into the U-prefixed fields.
				_Entity.DN_NO		= objEntity.DN_NO;
				_Entity.DN_DT		= objEntity.DN_DT;
				_Entity.SERIAL_NO		= objEntity.SERIAL_NO;
				_Entity.TRANS_DO_DT		= objEntity.TRANS_DO_DT;
				_Entity.TRANS_DO_NO		= objEntity.TRANS_DO_NO;
				_Entity.TRANS_SO_DT		= objEntity.TRANS_SO_DT;
				_Entity.TRANS_SO_NO		= objEntity.TRANS_SO_NO;
				_Entity.ITEM_NO		= objEntity.ITEM_NO;
				_Entity.UOM_CODE		= objEntity.UOM_CODE;
				_Entity.TRANS_UDFX1		= objEntity.TRANS_UDFX1;
				_Entity.TRANS_UDFX3		= objEntity.TRANS_UDFX3;
				_Entity.TRANS_UDFX4		= objEntity.TRANS_UDFX4;
				_Entity.TRANS_QTY		= objEntity.TRANS_QTY;
				_Entity.TRANS_REFX_NO		= objEntity.TRANS_REFX_NO;
				_Entity.TRANS_RMK		= objEntity.TRANS_RMK;
                		_Entity.UZADD_DATE	= _Convert.ToDateTimeString( objEntity.ZADD_DATE );
                		_Entity.UZADD_USER	= objEntity.ZADD_USER;
                		_Entity.UZCHG_DATE	= _Convert.ToDateTimeString( objEntity.ZCHG_DATE );
                		_Entity.UZCHG_USER	= objEntity.ZCHG_USER;
	            	    	_Entity.USECURITY_CODE1		= objEntity.ZSECURITY_CODE1;
		                _Entity.USECURITY_CODE2		= objEntity.ZSECURITY_CODE2;
		                _Entity.USECURITY_CODE3		= objEntity.ZSECURITY_CODE3;
		                _Entity.USECURITY_CODE4		= objEntity.ZSECURITY_CODE4;
		                _Entity.USECURITY_CODE5		= objEntity.ZSECURITY_CODE5;
		                _Entity.USECURITY_CODE6		= objEntity.ZSECURITY_CODE6;
				
				                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.DN_NO=" + _Entity.DN_NO);
				// The header supplies TRANS_CODE, TRANS_DATE and WH_CODE. Unlike Default, it does
				// not supply TRANS_REFX_NO, so the row's own TRANS_REFX_NO copied above stays.
				if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
				{
					objRetrieveEntity		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
					objRetrieveEntity.Top	= 1;
					objCondition			= objRetrieveEntity.NewCondition();
					objCondition.Equals( "DN_NO", _Entity.DN_NO);
		
					_DataPermission.TABLE_NAME = "DNRHDTM";
					_DataPermission.AccessCondition(objCondition);
		
					objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "DNRHDTM" + objEntityContainer.Count);
					if( objEntityContainer.Count >= 1)
					{
						DNRHDTMEntity objEntity1 = (DNRHDTMEntity) objEntityContainer[0];

						if( objEntity1.Verified == true )
						{
							_Entity.DN_NO = objEntity1.DN_NO;
							_Entity.TRANS_CODE = objEntity1.TRANS_CODE;
							_Entity.TRANS_DATE = objEntity1.TRANS_DATE;
							_Entity.WH_CODE = objEntity1.WH_CODE;

						}
						else
						{
						}
					}
					else
					{
					}
				}
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
				// The SORDTLM and then PARTBLM lookups follow the same order as in Default. When
				// the item row is found, its UOM_CODE overwrites the UOM_CODE stored on the detail
				// row.
				if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
				{
					objRetrieveEntity		= new CriteriaRetrieve( typeof( SORDTLMEntity));
					objRetrieveEntity.Top	= 1;
					objCondition			= objRetrieveEntity.NewCondition();
					objCondition.Equals( "SO_DT", _Entity.TRANS_SO_DT);
		
					_DataPermission.TABLE_NAME = "SORDTLM";
					_DataPermission.AccessCondition(objCondition);
		
					objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "SORDTLM" + objEntityContainer.Count);
					if( objEntityContainer.Count >= 1)
					{
						SORDTLMEntity objEntity2 = (SORDTLMEntity) objEntityContainer[0];

						if( objEntity2.Verified == true )
						{
							_Entity.TRANS_SO_DT = objEntity2.SO_DT;
							_Entity.ITEM_NO = objEntity2.ITEM_NO;
							_Entity.TRANS_SO_NO = objEntity2.SO_NO;

						}
						else
						{
						}
					}
					else
					{
					}
				}
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
				if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
				{
					objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
					objRetrieveEntity.Top	= 1;
					objCondition			= objRetrieveEntity.NewCondition();
					objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
		
					_DataPermission.TABLE_NAME = "PARTBLM";
					_DataPermission.AccessCondition(objCondition);
		
					objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
					if( objEntityContainer.Count >= 1)
					{
						PARTBLMEntity objEntity3 = (PARTBLMEntity) objEntityContainer[0];

						if( objEntity3.Verified == true )
						{
							_Entity.ITEM_NO = objEntity3.ITEM_NO;
							_Entity.ITEM_NAME01 = objEntity3.ITEM_NAME01;
							_Entity.ITEM_NAME02 = objEntity3.ITEM_NAME02;
							_Entity.UOM_CODE = objEntity3.UOM_CODE;
						}
						else
						{
						}
					}
					else
					{
					}
				}
			        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.ITEM_NO=" + _Entity.ITEM_NO);  

                                if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
                                {
                                        objRetrieveEntity               = new CriteriaRetrieve( typeof( PARTBLMEntity));
                                        objRetrieveEntity.Top   = 1;
                                        objCondition                    = objRetrieveEntity.NewCondition();
                                        objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
    
                                        _DataPermission.TABLE_NAME = "PARTBLM";
                                        _DataPermission.AccessCondition(objCondition);
    
                                        objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
                                        if( objEntityContainer.Count >= 1)
                                        {
                                                PARTBLMEntity objEntity3 = (PARTBLMEntity) objEntityContainer[0];

                                                if( objEntity3.Verified == true )
                                                {
                                                        _Entity.ITEM_NO = objEntity3.ITEM_NO;
                                                        _Entity.ITEM_NAME01 = objEntity3.ITEM_NAME01;
                                                        _Entity.ITEM_NAME02 = objEntity3.ITEM_NAME02;
                                                        _Entity.UOM_CODE = objEntity3.UOM_CODE;
                                                }
                                                else
                                                {
                                                }
                                        }
                                        else
                                        {
                                        }
                                }
						// Verified is set only on this branch, after all lookups, whether or not
						// they found anything.
						_Entity.DATA_STATUS_CODE	= "Verified";

			}

                        return _Entity;
		}
		/// <summary>
		/// Inserts one new DNRDTLM line under an existing header. Header problems are thrown as
		/// LogisticException, while permission and field problems come back in Exceptions. Nothing
		/// is saved unless Verify leaves Exceptions empty. The new row gets a generated DN_DT and
		/// SERIAL_NO from ZZHDKeyLib plus audit and security fields, and the returned entity is
		/// then enriched for display as in Retrieves.
		/// </summary>
		public UID08023BE AddNew( UID08023BE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotAddnewRight", ""));
				return _Entity;
			}
			
			// ATVT_CODE is set just before it is tested, so the header check below always runs.
			_Entity.ATVT_CODE = "ADDNEW";
			if( _Entity.ATVT_CODE == "ADDNEW")
			{
                       		CriteriaRetrieve Retrieve		= new CriteriaRetrieve( typeof(DNRHDTMEntity));
                       		objCondition				= Retrieve.NewCondition();
                       		objCondition.Equals( "DN_NO",		_Entity.DN_NO);

                        	EntityObject objEntity	= Trans.RetrieveEntity( Retrieve);
                        	// A missing header throws DataNotFd, and a header whose ODTP_STATUS is
                        	// "C" throws Posted. Lines can therefore be added only under an
                        	// existing header with any other status.
                        	if( objEntity != null)
				{
					DNRHDTMEntity HeaderEntity		= (DNRHDTMEntity) objEntity;
					if( HeaderEntity.ODTP_STATUS == "C")
					{
	                       	        	throw new LogisticException( "DN_NO", "Posted", _Entity.DN_NO);
	                        	}
				}
				else
				{
					throw new LogisticException( "DN_NO", "DataNotFd",  _Entity.DN_NO);
				}
			}
			
			// Verify runs on the caller's values before any key is generated, so getSerial is not
			// called when a check fails.
			_Entity = Verify( _Entity);

			if( _Entity.Exceptions.Count > 0)
				return _Entity;
			
			DNRDTLMEntity Entity				= new DNRDTLMEntity();
			
			
			// getSerial for DNRDTLM, linked on DN_NO and prefixed with the screen code, yields two
			// values. LAST_NO is stored as SERIAL_NO, and DT_NO becomes the row key DN_DT,
			// replacing any DN_DT the caller sent.
			ZZHDKeyLib ZZHDKeyLib			= new ZZHDKeyLib();
			ZZHDKeyLib.Trans				= Trans;

			ZZHDKeyLib.LNK_COLUMN( "DN_NO", _Entity.DN_NO);
			ZZHDKeyLib.LNK_COLUMN_VALUE		= _Entity.DN_NO;
			ZZHDKeyLib.PREFIX_CODE = "UID08023B";
			ZZHDKeyLib.getSerial( "DNRDTLM");
			Int32 SERIAL_NO					= ZZHDKeyLib.LAST_NO;
			_Entity.DN_DT				= ZZHDKeyLib.DT_NO;

			// Loading by the generated key checks that the key is not already taken. If a verified
			// row comes back, the insert stops with DataExist and nothing is saved.
			Entity.DN_DT					= _Entity.DN_DT;
			Trans.RetrieveEntity( Entity);
			
			if( Entity.Verified)
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataExist", _Entity.DN_DT));
				return _Entity;
			}
			
			// ZADD_DATE and ZADD_USER are stamped here. ZCHG_DATE and ZCHG_USER are not set on a
			// new row, so the U-fields below show whatever the new entity holds for them.
			Entity.ZADD_DATE				= DateTime.Now;
			Entity.ZADD_USER				= ZZLOGON_ID;
	
			// TABLE_NAME is set back to DNRDTLM because the lookups in Verify left it on another
			// table. ACCESS_AUTH then supplies the six security codes and the SECURITY_RIGHT
			// stamped on the row.
			_DataPermission.TABLE_NAME = "DNRDTLM";
			_DataPermission.DataAccessRight();
			Entity.ZSECURITY_CODE1		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE1");
			Entity.ZSECURITY_CODE2		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE2");
			Entity.ZSECURITY_CODE3		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE3");
			Entity.ZSECURITY_CODE4		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE4");
			Entity.ZSECURITY_CODE5		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE5");
			Entity.ZSECURITY_CODE6		= _DataPermission.ACCESS_AUTH.getValue( "SECURITY_CODE6");
			Entity.ZSECURITY_RIGHT			= _DataPermission.ACCESS_AUTH.getInteger( "SECURITY_RIGHT");
			
			_Entity.UZADD_DATE	= _Convert.ToDateTimeString(Entity.ZADD_DATE);
   			_Entity.UZADD_USER	= Entity.ZADD_USER;
                	_Entity.UZCHG_DATE	= _Convert.ToDateTimeString(Entity.ZCHG_DATE);
                	_Entity.UZCHG_USER	= Entity.ZCHG_USER;
                	_Entity.USECURITY_CODE1		= Entity.ZSECURITY_CODE1;
		               _Entity.USECURITY_CODE2		= Entity.ZSECURITY_CODE2;
		               _Entity.USECURITY_CODE3		= Entity.ZSECURITY_CODE3;
		               _Entity.USECURITY_CODE4		= Entity.ZSECURITY_CODE4;
		               _Entity.USECURITY_CODE5		= Entity.ZSECURITY_CODE5;
		               _Entity.USECURITY_CODE6		= Entity.ZSECURITY_CODE6;
			
			// Copies the verified values into the new row. SERIAL_NO comes from the generated
			// serial and is also written back to the caller's entity.
			Entity.DN_NO		= _Entity.DN_NO;
			Entity.DN_DT		= _Entity.DN_DT;
			Entity.TRANS_DO_DT		= _Entity.TRANS_DO_DT;
			Entity.TRANS_DO_NO		= _Entity.TRANS_DO_NO;
			Entity.TRANS_SO_DT		= _Entity.TRANS_SO_DT;
			Entity.TRANS_SO_NO		= _Entity.TRANS_SO_NO;
			Entity.ITEM_NO		= _Entity.ITEM_NO;
			Entity.UOM_CODE		= _Entity.UOM_CODE;
			Entity.TRANS_UDFX1		= _Entity.TRANS_UDFX1;
			Entity.TRANS_UDFX3		= _Entity.TRANS_UDFX3;
			Entity.TRANS_UDFX4		= _Entity.TRANS_UDFX4;
			Entity.TRANS_QTY		= _Entity.TRANS_QTY;
			Entity.TRANS_REFX_NO		= _Entity.TRANS_REFX_NO;
			Entity.TRANS_RMK		= _Entity.TRANS_RMK;
			Entity.SERIAL_NO		= SERIAL_NO;
			_Entity.SERIAL_NO		= SERIAL_NO;

			// The row is saved before the display lookups below, so those lookups change only the
			// returned entity, not the stored row.
			Trans.SaveChanges( Entity);
			
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.DN_NO=" + _Entity.DN_NO);
			// These lookups fill header and item details on the returned entity, in the same way
			// Retrieves does after loading a row.
			if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "DN_NO", _Entity.DN_NO);
	
				_DataPermission.TABLE_NAME = "DNRHDTM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "DNRHDTM" + objEntityContainer.Count);
				if( objEntityContainer.Count >= 1)
				{
					DNRHDTMEntity objEntity4 = (DNRHDTMEntity) objEntityContainer[0];

					if( objEntity4.Verified == true )
					{
						_Entity.DN_NO = objEntity4.DN_NO;
						_Entity.TRANS_CODE = objEntity4.TRANS_CODE;
						_Entity.TRANS_DATE = objEntity4.TRANS_DATE;
						_Entity.WH_CODE = objEntity4.WH_CODE;

					}
					else
					{
					}
				}
				else
				{
				}
			}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( SORDTLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "SO_DT", _Entity.TRANS_SO_DT);
	
				_DataPermission.TABLE_NAME = "SORDTLM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "SORDTLM" + objEntityContainer.Count);
				if( objEntityContainer.Count >= 1)
				{
					SORDTLMEntity objEntity5 = (SORDTLMEntity) objEntityContainer[0];

					if( objEntity5.Verified == true )
					{
						_Entity.TRANS_SO_DT = objEntity5.SO_DT;
						_Entity.ITEM_NO = objEntity5.ITEM_NO;
						_Entity.TRANS_SO_NO = objEntity5.SO_NO;

					}
					else
					{
					}
				}
				else
				{
				}
			}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
			if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
			{
				objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
				objRetrieveEntity.Top	= 1;
				objCondition			= objRetrieveEntity.NewCondition();
				objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
	
				_DataPermission.TABLE_NAME = "PARTBLM";
				_DataPermission.AccessCondition(objCondition);
	
				objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
				if( objEntityContainer.Count >= 1)
				{
					PARTBLMEntity objEntity6 = (PARTBLMEntity) objEntityContainer[0];

					if( objEntity6.Verified == true )
					{
						_Entity.ITEM_NO = objEntity6.ITEM_NO;
						_Entity.ITEM_NAME01 = objEntity6.ITEM_NAME01;
						_Entity.ITEM_NAME02 = objEntity6.ITEM_NAME02;
						_Entity.UOM_CODE = objEntity6.UOM_CODE;
					}
					else
					{
					}
				}
				else
				{
				}
			}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.ITEM_NO=" + _Entity.ITEM_NO);                        

                        if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
                        {
                                objRetrieveEntity               = new CriteriaRetrieve( typeof( PARTBLMEntity));
                                objRetrieveEntity.Top   = 1;
                                objCondition                    = objRetrieveEntity.NewCondition();
                                objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
    
                                _DataPermission.TABLE_NAME = "PARTBLM";
                                _DataPermission.AccessCondition(objCondition);
    
                                objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
                                if( objEntityContainer.Count >= 1)
                                {
                                        PARTBLMEntity objEntity6 = (PARTBLMEntity) objEntityContainer[0];

                                        if( objEntity6.Verified == true )
                                        {
                                                _Entity.ITEM_NO = objEntity6.ITEM_NO;
                                                _Entity.ITEM_NAME01 = objEntity6.ITEM_NAME01;
                                                _Entity.ITEM_NAME02 = objEntity6.ITEM_NAME02;
                                                _Entity.UOM_CODE = objEntity6.UOM_CODE;
                                        }
                                        else
                                        {
                                        }
                                }
                                else
                                {
                                }
                        }
			// Marked Verified once the row is saved.
			_Entity.DATA_STATUS_CODE			= "Verified";
			
			
			return _Entity;
		}
		/// <summary>
		/// Rewrites the fields of an existing DNRDTLM row found by DN_DT. As in AddNew, header
		/// problems are thrown and everything else is reported in Exceptions, and the row is saved
		/// only when Verify leaves none. The stored ZADD fields, security codes and SERIAL_NO are
		/// kept, ZCHG_DATE and ZCHG_USER are stamped, and the returned entity is enriched and
		/// marked Verified.
		/// </summary>
		public UID08023BE Update( UID08023BE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "UPDATE"))
				{
				_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotUpdateRight", ""));
				return _Entity;
			}
			
			// As in AddNew, ATVT_CODE is set just before it is tested, so the header check always
			// runs.
			_Entity.ATVT_CODE = "UPDATE";
			if( _Entity.ATVT_CODE != "ADDNEW")
			{
                       		CriteriaRetrieve Retrieve		= new CriteriaRetrieve( typeof(DNRHDTMEntity));
                       		objCondition				= Retrieve.NewCondition();
                       		objCondition.Equals( "DN_NO",		_Entity.DN_NO);

                        	EntityObject objHeader	= Trans.RetrieveEntity( Retrieve);
                        	if( objHeader != null)
				{
					DNRHDTMEntity Entity		= (DNRHDTMEntity) objHeader;
					if( Entity.ODTP_STATUS == "C")
					{
	                       	        	throw new LogisticException( "DN_NO", "Posted", _Entity.DN_NO);
	                        	}
				}
				else
				{
					throw new LogisticException( "DN_NO", "DataNotFd",  _Entity.DN_NO);
				}
			}
			
			// An empty DN_DT adds DataMiss, but Verify still runs, so all field errors are
			// reported together before the early return.
			if( _Entity.DN_DT == "")
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataMiss", ""));
			
			_Entity = Verify( _Entity);

			if( _Entity.Exceptions.Count > 0)
				return _Entity;
			
			objRetrieveEntity								= new CriteriaRetrieve( typeof(DNRDTLMEntity));
			objCondition									= objRetrieveEntity.NewCondition();
			// The row is found by DN_DT only, with the data permission's update condition added
			// for DNRDTLM.
			objCondition.Equals( "DN_DT", _Entity.DN_DT);

			_DataPermission.TABLE_NAME = "DNRDTLM";
			_DataPermission.UpdateCondition(objCondition);

			EntityObject	objEntity						= Trans.RetrieveEntity( objRetrieveEntity);
			if( objEntity != null)
			{
				DNRDTLMEntity Entity		= (DNRDTLMEntity) objEntity;

				// A row that is found but unverified is treated the same as one not found:
				// DataNotFd with an empty value.
				if( Entity.Verified == true )
				{
					Entity.ZCHG_DATE		= DateTime.Now;
					Entity.ZCHG_USER		= ZZLOGON_ID;

					// SERIAL_NO is not copied, so the serial assigned at insert stays unchanged.
					Entity.DN_NO		= _Entity.DN_NO;
					Entity.DN_DT		= _Entity.DN_DT;
					Entity.TRANS_DO_DT		= _Entity.TRANS_DO_DT;
					Entity.TRANS_DO_NO		= _Entity.TRANS_DO_NO;
					Entity.TRANS_SO_DT		= _Entity.TRANS_SO_DT;
					Entity.TRANS_SO_NO		= _Entity.TRANS_SO_NO;
					Entity.ITEM_NO		= _Entity.ITEM_NO;
					Entity.UOM_CODE		= _Entity.UOM_CODE;
					Entity.TRANS_UDFX1		= _Entity.TRANS_UDFX1;
					Entity.TRANS_UDFX3		= _Entity.TRANS_UDFX3;
					Entity.TRANS_UDFX4		= _Entity.TRANS_UDFX4;
					Entity.TRANS_QTY		= _Entity.TRANS_QTY;
					Entity.TRANS_REFX_NO		= _Entity.TRANS_REFX_NO;
					Entity.TRANS_RMK		= _Entity.TRANS_RMK;

					// The row is saved before the display lookups, which touch only the returned
					// entity.
					Trans.SaveChanges( Entity);
					
					// View Data
                        Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.DN_NO=" + _Entity.DN_NO);
					if( !Util.IsNullOrEmpty( _Entity.DN_NO) )
					{
						objRetrieveEntity		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
						objRetrieveEntity.Top	= 1;
						objCondition			= objRetrieveEntity.NewCondition();
						objCondition.Equals( "DN_NO", _Entity.DN_NO);
	
						_DataPermission.TABLE_NAME = "DNRHDTM";
						_DataPermission.AccessCondition(objCondition);
	
						objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "DNRHDTM" + objEntityContainer.Count);
						if( objEntityContainer.Count >= 1)
						{
							DNRHDTMEntity objEntity3 = (DNRHDTMEntity) objEntityContainer[0];

							if( objEntity3.Verified == true )
							{
								_Entity.DN_NO = objEntity3.DN_NO;
								_Entity.TRANS_CODE = objEntity3.TRANS_CODE;
								_Entity.TRANS_DATE = objEntity3.TRANS_DATE;
								_Entity.WH_CODE = objEntity3.WH_CODE;

							}
							else
							{
							}
						}
						else
						{
						}
					}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
					if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
					{
						objRetrieveEntity		= new CriteriaRetrieve( typeof( SORDTLMEntity));
						objRetrieveEntity.Top	= 1;
						objCondition			= objRetrieveEntity.NewCondition();
						objCondition.Equals( "SO_DT", _Entity.TRANS_SO_DT);
	
						_DataPermission.TABLE_NAME = "SORDTLM";
						_DataPermission.AccessCondition(objCondition);
	
						objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "SORDTLM" + objEntityContainer.Count);
						if( objEntityContainer.Count >= 1)
						{
							SORDTLMEntity objEntity4 = (SORDTLMEntity) objEntityContainer[0];

							if( objEntity4.Verified == true )
							{
								_Entity.TRANS_SO_DT = objEntity4.SO_DT;
								_Entity.ITEM_NO = objEntity4.ITEM_NO;
								_Entity.TRANS_SO_NO = objEntity4.SO_NO;

							}
							else
							{
							}
						}
						else
						{
						}
					}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.TRANS_SO_DT=" + _Entity.TRANS_SO_DT);  
					if( !Util.IsNullOrEmpty( _Entity.TRANS_SO_DT) )
					{
						objRetrieveEntity		= new CriteriaRetrieve( typeof( PARTBLMEntity));
						objRetrieveEntity.Top	= 1;
						objCondition			= objRetrieveEntity.NewCondition();
						objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
	
						_DataPermission.TABLE_NAME = "PARTBLM";
						_DataPermission.AccessCondition(objCondition);
	
						objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
						if( objEntityContainer.Count >= 1)
						{
							PARTBLMEntity objEntity5 = (PARTBLMEntity) objEntityContainer[0];

							if( objEntity5.Verified == true )
							{
								_Entity.ITEM_NO = objEntity5.ITEM_NO;
								_Entity.ITEM_NAME01 = objEntity5.ITEM_NAME01;
								_Entity.ITEM_NAME02 = objEntity5.ITEM_NAME02;
								_Entity.UOM_CODE = objEntity5.UOM_CODE;
							}
							else
							{
							}
						}
						else
						{
						}
					}

			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "_Entity.ITEM_NO=" + _Entity.ITEM_NO);                        

                        if( !Util.IsNullOrEmpty( _Entity.ITEM_NO) )
                        {
                                objRetrieveEntity               = new CriteriaRetrieve( typeof( PARTBLMEntity));
                                objRetrieveEntity.Top   = 1;
                                objCondition                    = objRetrieveEntity.NewCondition();
                                objCondition.Equals( "ITEM_NO", _Entity.ITEM_NO);
    
                                _DataPermission.TABLE_NAME = "PARTBLM";
                                _DataPermission.AccessCondition(objCondition);
    
                                objEntityContainer = Trans.RetrieveEntitys( objRetrieveEntity);
                                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME , "PARTBLM" + objEntityContainer.Count);
                                if( objEntityContainer.Count >= 1)
                                {
                                        PARTBLMEntity objEntity5 = (PARTBLMEntity) objEntityContainer[0];

                                        if( objEntity5.Verified == true )
                                        {
                                                _Entity.ITEM_NO = objEntity5.ITEM_NO;
                                                _Entity.ITEM_NAME01 = objEntity5.ITEM_NAME01;
                                                _Entity.ITEM_NAME02 = objEntity5.ITEM_NAME02;
                                                _Entity.UOM_CODE = objEntity5.UOM_CODE;
                                        }
                                        else
                                        {
                                        }
                                }
                                else
                                {
                                }
                        }


					// Audit and security values are read back from the saved row, so the caller
					// sees the original creator and security codes next to the new change stamp.
					_Entity.UZADD_DATE	= _Convert.ToDateTimeString(Entity.ZADD_DATE);
		   			_Entity.UZADD_USER	= Entity.ZADD_USER;
		                	_Entity.UZCHG_DATE	= _Convert.ToDateTimeString(Entity.ZCHG_DATE);
		                	_Entity.UZCHG_USER	= Entity.ZCHG_USER;
		                	_Entity.USECURITY_CODE1		= Entity.ZSECURITY_CODE1;
				               _Entity.USECURITY_CODE2		= Entity.ZSECURITY_CODE2;
				               _Entity.USECURITY_CODE3		= Entity.ZSECURITY_CODE3;
				               _Entity.USECURITY_CODE4		= Entity.ZSECURITY_CODE4;
				               _Entity.USECURITY_CODE5		= Entity.ZSECURITY_CODE5;
				               _Entity.USECURITY_CODE6		= Entity.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";

				}
				else
				{
		        	_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataNotFd",""));
				}
			}
			else
			{
		        	_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataNotFd",""));
			}
			
			return _Entity;
		}
		/// <summary>
		/// Removes one DNRDTLM row found by DN_DT. An empty DN_DT returns DataMiss before any
		/// lookup. A missing or "C"-status header is thrown as in Update, and a missing or
		/// unverified row is reported as DataNotFd.
		/// </summary>
		public UID08023BE Delete( UID08023BE _Entity)
		{
			if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotDeleteRight", ""));
				return _Entity;
			}
			
			// ATVT_CODE is DELETE here, so the header check below always runs.
			_Entity.ATVT_CODE = "DELETE";
			if( _Entity.DN_DT == "")
			{
				_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataMiss", ""));
				return _Entity;
			}

			if( _Entity.ATVT_CODE != "ADDNEW")
			{
                       		CriteriaRetrieve Retrieve		= new CriteriaRetrieve( typeof(DNRHDTMEntity));
                       		objCondition				= Retrieve.NewCondition();
                       		objCondition.Equals( "DN_NO",		_Entity.DN_NO);

                        	EntityObject objHeader	= Trans.RetrieveEntity( Retrieve);
                        	if( objHeader != null)
				{
					DNRHDTMEntity Entity		= (DNRHDTMEntity) objHeader;
					if( Entity.ODTP_STATUS == "C")
					{
	                       	        	throw new LogisticException( "DN_NO", "Posted", _Entity.DN_NO);
	                        	}
				}
				else
				{
					throw new LogisticException( "DN_NO", "DataNotFd",  _Entity.DN_NO);
				}
			}
			
			objRetrieveEntity				= new CriteriaRetrieve( typeof(DNRDTLMEntity));
			objCondition		= objRetrieveEntity.NewCondition();
                        objCondition.Equals( "DN_DT", _Entity.DN_DT);
			
			_DataPermission.DeleteCondition(objCondition);
			
			EntityObject	objEntity			= Trans.RetrieveEntity( objRetrieveEntity);
			if( objEntity != null)
			{
				// Only a verified row is deleted. Either failure adds DataNotFd with an empty
				// value.
				if( objEntity.Verified == true )
				{
					Trans.DeleteEntity( objEntity);
				}
				else
				{
		        		_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
		        	_Entity.Exceptions.Add( new LogisticException( "DN_DT", "DataNotFd", ""));
			}
			
			return _Entity;
		}

	/// <summary>
	/// Posts a header and its lines. After the UPDATE right check it requires DN_NO, loads the
	/// DNRHDTM header, refuses a header already at ODTP_STATUS "C", then sets that status and saves
	/// the header. Every DNRDTLM line with the same DN_NO then becomes a ZZTRANTBM transaction of
	/// type SHP, and its quantity is added to the DN_REQ_QTY of the SORDTLM line it names. Apart
	/// from the permission check, every failure is thrown.
	/// </summary>
	public UID08023BE UserDefine( XEventArgs objEventArgs, UID08023BE _Entity)
	{
		if( !_DocsPermission.AccessRight("UID08023B", ZZLOGON_ID, "UPDATE"))
		{
			_Entity.Exceptions.Add( new LogisticException( "UID08023B","NotUpdateRight", ""));
			return _Entity;
		}

		if ( _Entity.DN_NO == "")
		{
			throw new LogisticException( "DN_NO", "DataMiss", "");
		}

		CriteriaRetrieve criteriaRetrieve		= new CriteriaRetrieve( typeof( DNRHDTMEntity));
		criteriaRetrieve.Top	= 1;
		objCondition			= criteriaRetrieve.NewCondition();
		objCondition.Equals( "DN_NO", 			_Entity.DN_NO);

		// A null result and an empty result both throw DataNotFd. Only the first header row is
		// used.
		List< EntityObject> objEntitys			= Trans.RetrieveEntitys( criteriaRetrieve);
		if( objEntitys == null || objEntitys.Count == 0)
		{
			throw new LogisticException( "DN_NO", "DataNotFd", "");
		}

		DNRHDTMEntity dnrhdtmEntity			= (DNRHDTMEntity) objEntitys[0];
		if( dnrhdtmEntity.ODTP_STATUS == "C")
		{
			throw new LogisticException( "DN_NO", "Posted", "");
		}
		else
		{
			// The header status is set to "C" and saved before any line is processed.
			dnrhdtmEntity.ODTP_STATUS				= "C";
			Trans.SaveChanges( dnrhdtmEntity);

			CriteriaRetrieve retrieve				= new CriteriaRetrieve( typeof( DNRDTLMEntity));
			objCondition								= retrieve.NewCondition();
			objCondition.Equals( "DN_NO", 			_Entity.DN_NO);

			// All lines with this DN_NO are read, with no Top limit and no permission condition.
			// With no lines, the header is still marked "C".
			List< EntityObject> objEntityContainer	= Trans.RetrieveEntitys( retrieve);

			for( int iLoop = 0; iLoop < objEntityContainer.Count; iLoop ++)
			{
				DNRDTLMEntity objEntity				= (DNRDTLMEntity) objEntityContainer[ iLoop];

				// Each line gets a fresh ZZTRANTBM. It carries the header's TRANS_CODE, TRANS_DATE
				// and WH_CODE, the line's DN_DT and DN_NO as batch keys, and the line's
				// quantities, TRANS_UDFX1 to TRANS_UDFX6 and item.
				ZZTRANTBM objZZTRANTBM					= new ZZTRANTBM();
				objZZTRANTBM.TRANS_CODE				= dnrhdtmEntity.TRANS_CODE;
				objZZTRANTBM.TRANS_DATE				= dnrhdtmEntity.TRANS_DATE;
				objZZTRANTBM.WH_CODE					= dnrhdtmEntity.WH_CODE;
				objZZTRANTBM.ZZLOGON_ID				= ZZLOGON_ID;
				objZZTRANTBM.ZZLiveBlock 				= ZZLiveBlock;
				objZZTRANTBM.UID_CODE					= ZFILE_NAME;

				objZZTRANTBM.TRANS_TP_CODE				= "SHP";
				objZZTRANTBM.Trans						= Trans;
				objZZTRANTBM.BAT_DT					= objEntity.DN_DT;
				objZZTRANTBM.BAT_NO					= objEntity.DN_NO;

				objZZTRANTBM.TRANS_QTY					= objEntity.TRANS_QTY;
				objZZTRANTBM.TRANS_QTY2				= objEntity.TRANS_QTY2;
				objZZTRANTBM.REFX_NO					= objEntity.TRANS_REFX_NO;
				objZZTRANTBM.TRANS_UDFX1				= objEntity.TRANS_UDFX1;
				objZZTRANTBM.TRANS_UDFX2				= objEntity.TRANS_UDFX2;
				objZZTRANTBM.TRANS_UDFX3				= objEntity.TRANS_UDFX3;
				objZZTRANTBM.TRANS_UDFX4				= objEntity.TRANS_UDFX4;
				objZZTRANTBM.TRANS_UDFX5				= objEntity.TRANS_UDFX5;
				objZZTRANTBM.TRANS_UDFX6				= objEntity.TRANS_UDFX6;
				objZZTRANTBM.ITEM_NO					= objEntity.ITEM_NO;
				
				// A zero or negative TRANS_QTY throws Invalid, with the quantity as text, before
				// any SORDTLM change is made for this line.
				if( objEntity.TRANS_QTY <= 0)
				{
					throw new LogisticException( "TRANS_QTY", "Invalid", objEntity.TRANS_QTY.ToString());
				}
				
				// The SORDTLM line is found by the line's TRANS_SO_DT. If none exists, the post
				// throws DataNotFd with that value.
				CriteriaRetrieve criteriaSalesOrder		= new CriteriaRetrieve( typeof( SORDTLMEntity));
				objCondition								= criteriaSalesOrder.NewCondition();
				objCondition.Equals( "SO_DT", 			objEntity.TRANS_SO_DT);

				EntityObject objEntitySalesOrder		= Trans.RetrieveEntity( criteriaSalesOrder);
				if( objEntitySalesOrder != null)
				{
					SORDTLMEntity sordtlmEntity				= (SORDTLMEntity)objEntitySalesOrder;

					// DN_REQ_QTY may not exceed SO_REQ_QTY once this line is added. Example: with
					// SO_REQ_QTY 100 and DN_REQ_QTY 70, a line of 40 gives 110 and throws
					// OVER_SHP. A line of 30 gives exactly 100, which is allowed and leaves
					// DN_REQ_QTY at 100.
					if( sordtlmEntity.DN_REQ_QTY + objEntity.TRANS_QTY > sordtlmEntity.SO_REQ_QTY)
					{
						throw new LogisticException( "TRANS_QTY", "OVER_SHP", "");
					}
					
					sordtlmEntity.DN_REQ_QTY				= sordtlmEntity.DN_REQ_QTY + objEntity.TRANS_QTY;

					// The unit price comes from the SORDTLM line, so it is set only after that
					// line is found.
					objZZTRANTBM.UNIT_PRICE					= sordtlmEntity.SO_UNIT_PRICE;

					Trans.SaveChanges( sordtlmEntity);
				}
				else
				{
					throw new LogisticException( "SO_DT", "DataNotFd", objEntity.TRANS_SO_DT);
				}
				
				// DecreaseTransaction runs last, after the quantity checks and the SORDTLM save
				// for this line.
				objZZTRANTBM.DecreaseTransaction();
			}
		}
		
		return _Entity;
	}
	}
}
