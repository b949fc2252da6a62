/*
 * Holds one record for the UID08023B screen as strings, an int, a decimal and a DateTime. Most
 * values are tagged with AttributeMapping to a DNRDTLM column, a few to VARIABLE, and status,
 * security and audit values carry no mapping. The UI class passes the view's instance to the
 * UID08023BM model for retrieve, default, update, add, delete and user actions and gets an entity
 * back. That entity's Exceptions list and DATA_STATUS_CODE decide whether the result is committed
 * and shown. PK_DATA packs DN_DT into the same DN_DT key form that the UI's PICKUP branch reads
 * back.
 */
namespace Ixlelin.UserPanel
{
    using Dot.StreamObject;
    using Ixlelin.Framework.Util;
    using System;
    using System.Collections.Generic;
    using System.Web;
    
    /// <summary>
    /// Every string field starts as an empty string rather than null, so a new entity never returns
    /// null from a string property until a setter stores one. No setter checks or trims its value.
    /// </summary>
    public class UID08023BE : EntityObject
    {
        #region Attribute private
        /// <summary>
        /// The UI overwrites this on every retrieve with the UID08023A panel's XDN_NO value.
        /// Whatever the view held here is replaced before the model sees it.
        /// </summary>
        private string _DN_NO = "";
        
        /// <summary>
        /// The only value PK_DATA is built from, and the one the PICKUP retrieve fills from the
        /// split event options.
        /// </summary>
        private string _DN_DT = "";
        
        private int _SERIAL_NO = 0;
       
        private string _TRANS_CODE = "";
        
        private string _WH_CODE = "";

        /// <summary>
        /// Has no initializer, so a new entity holds DateTime.MinValue here until it is set.
        /// </summary>
        private DateTime _TRANS_DATE;

        private string _TRANS_DO_DT = "";

        private string _TRANS_DO_NO = "";

        private string _TRANS_SO_DT = "";

        private string _TRANS_SO_NO = "";

        private string _ITEM_NO = "";

        private string _ITEM_NAME01 = "";

        private string _UOM_CODE = "";

        private string _ITEM_NAME02 = "";

        private string _TRANS_UDFX1 = "";

        private string _TRANS_UDFX3 = "";

        private decimal _TRANS_QTY = 0;

        private string _TRANS_UDFX4 = "";

        private string _TRANS_REFX_NO = "";

        private string _TRANS_RMK = "";

        /// <summary>
        /// A public field, not a property. The UI treats an empty list as success: each handler
        /// commits only when Count is 0, and it copies this list to the view either way. Because it
        /// is created here, reading Count on a new entity never meets null.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";

        /// <summary>
        /// OnRetrieve puts a retrieved entity into the view only when this is exactly "Verified",
        /// compared case-sensitively. An entity still holding the "Unproven" default leaves the
        /// view's previous entity in place.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";

        private string _ATVT_CODE = "";

        private string _P_DATA = "";

        /// <summary>
        /// Created here so the property is non-null on a new entity. The setter accepts any value,
        /// null included.
        /// </summary>
        private Wxf _Wxf = new Wxf();

        private string _USECURITY_CODE1 = "";

        private string _USECURITY_CODE2 = "";

        private string _USECURITY_CODE3 = "";

        private string _USECURITY_CODE4 = "";

        private string _USECURITY_CODE5 = "";

        private string _USECURITY_CODE6 = "";

        /// <summary>
        /// Starts at 50 rather than 0. Nothing in this class limits its range.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        private string _UZADD_DATE = "";

        private string _UZADD_USER = "";

        private string _UZCHG_DATE = "";

        private string _UZCHG_USER = "";

        #endregion Attribute private
        
        #region Property public
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "DN_NO")]
        public string DN_NO
        {
            get
            {
                return _DN_NO;
            }
            set
            {
                _DN_NO = value;
            }
        }
        
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "DN_DT")]
        public string DN_DT
        {
            get
            {
                return _DN_DT;
            }
            set
            {
                _DN_DT = value;
            }
        }
        
        /// <summary>
        /// The UI's any-column lookup names thirteen DNRDTLM columns as DNRDTLM.&lt;name&gt;.
        /// SERIAL_NO and TRANS_QTY are mapped to DNRDTLM but are not in that list, and adding a
        /// mapped column here does not add it there.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get
            {
                return _SERIAL_NO;
            }
            set
            {
                _SERIAL_NO = value;
            }
        }
        
        /// <summary>
        /// TRANS_CODE, WH_CODE, TRANS_DATE, ITEM_NAME01 and ITEM_NAME02 map to table name VARIABLE
        /// instead of DNRDTLM. None of them is in the UI's any-column lookup list.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "TRANS_CODE")]
        public string TRANS_CODE
        {
            get
            {
                return _TRANS_CODE;
            }
            set
            {
                _TRANS_CODE = value;
            }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "WH_CODE")]
        public string WH_CODE
        {
            get
            {
                return _WH_CODE;
            }
            set
            {
                _WH_CODE = value;
            }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "TRANS_DATE")]
        public DateTime TRANS_DATE
        {
            get
            {
                return _TRANS_DATE;
            }
            set
            {
                _TRANS_DATE = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_DO_DT")]
        public string TRANS_DO_DT
        {
            get
            {
                return _TRANS_DO_DT;
            }
            set
            {
                _TRANS_DO_DT = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_DO_NO")]
        public string TRANS_DO_NO
        {
            get
            {
                return _TRANS_DO_NO;
            }
            set
            {
                _TRANS_DO_NO = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_SO_DT")]
        public string TRANS_SO_DT
        {
            get
            {
                return _TRANS_SO_DT;
            }
            set
            {
                _TRANS_SO_DT = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_SO_NO")]
        public string TRANS_SO_NO
        {
            get
            {
                return _TRANS_SO_NO;
            }
            set
            {
                _TRANS_SO_NO = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get
            {
                return _ITEM_NO;
            }
            set
            {
                _ITEM_NO = value;
            }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01
        {
            get
            {
                return _ITEM_NAME01;
            }
            set
            {
                _ITEM_NAME01 = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get
            {
                return _UOM_CODE;
            }
            set
            {
                _UOM_CODE = value;
            }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02
        {
            get
            {
                return _ITEM_NAME02;
            }
            set
            {
                _ITEM_NAME02 = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX1")]
        public string TRANS_UDFX1
        {
            get
            {
                return _TRANS_UDFX1;
            }
            set
            {
                _TRANS_UDFX1 = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX3")]
        public string TRANS_UDFX3
        {
            get
            {
                return _TRANS_UDFX3;
            }
            set
            {
                _TRANS_UDFX3 = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX4")]
        public string TRANS_UDFX4
        {
            get
            {
                return _TRANS_UDFX4;
            }
            set
            {
                _TRANS_UDFX4 = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_QTY")]
        public decimal TRANS_QTY
        {
            get
            {
                return _TRANS_QTY;
            }
            set
            {
                _TRANS_QTY = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_REFX_NO")]
        public string TRANS_REFX_NO
        {
            get
            {
                return _TRANS_REFX_NO;
            }
            set
            {
                _TRANS_REFX_NO = value;
            }
        }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_RMK")]
        public string TRANS_RMK
        {
            get
            {
                return _TRANS_RMK;
            }
            set
            {
                _TRANS_RMK = value;
            }
        }

        /// <summary>
        /// This and every property after it carry no AttributeMapping. They hold status, activity,
        /// security and audit values alongside the mapped columns.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get
            {
                return _DATA_STATUS_CODE;
            }
            set
            {
                _DATA_STATUS_CODE = value;
            }
        }
        
        public string DATA_ATVT_CODE
        {
            get
            {
                return _DATA_ATVT_CODE;
            }
            set
            {
                _DATA_ATVT_CODE = value;
            }
        }
        
        public string ATVT_CODE
        {
            get
            {
                return _ATVT_CODE;
            }
            set
            {
                _ATVT_CODE = value;
            }
        }

        public string P_DATA
        {
            get
            {
                return _P_DATA;
            }
            set
            {
                _P_DATA = value;
            }
        }
        
        public Wxf Wxf
        {
            get
            {
                return _Wxf;
            }
            set
            {
                _Wxf = value;
            }
        }

        /// <summary>
        /// Read-only and rebuilt on every get: the text "DN_DT=" followed by DN_DT is passed to
        /// ZZGeneral.Base64Encoder. With DN_DT empty, the encoder's input is just "DN_DT=". DN_NO
        /// and SERIAL_NO are not included, so two entities with the same DN_DT give the same value.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("DN_DT=" + DN_DT);
            }
        }

        /// <summary>
        /// The six security codes are plain string holders that start empty. This class gives them
        /// no meaning or ordering.
        /// </summary>
        public string USECURITY_CODE1
        {
            get
            {
                return _USECURITY_CODE1;
            }
            set
            {
                _USECURITY_CODE1 = value;
            }
        }
        
        public string USECURITY_CODE2
        {
            get
            {
                return _USECURITY_CODE2;
            }
            set
            {
                _USECURITY_CODE2 = value;
            }
        }
        
        public string USECURITY_CODE3
        {
            get
            {
                return _USECURITY_CODE3;
            }
            set
            {
                _USECURITY_CODE3 = value;
            }
        }
        
        public string USECURITY_CODE4
        {
            get
            {
                return _USECURITY_CODE4;
            }
            set
            {
                _USECURITY_CODE4 = value;
            }
        }

        public string USECURITY_CODE5
        {
            get
            {
                return _USECURITY_CODE5;
            }
            set
            {
                _USECURITY_CODE5 = value;
            }
        }
        
        public string USECURITY_CODE6
        {
            get
            {
                return _USECURITY_CODE6;
            }
            set
            {
                _USECURITY_CODE6 = value;
            }
        }

        public int USECURITY_RIGHT
        {
            get
            {
                return _USECURITY_RIGHT;
            }
            set
            {
                _USECURITY_RIGHT = value;
            }
        }

        /// <summary>
        /// The audit dates and users are held as strings, not DateTime, so no date format is
        /// enforced here.
        /// </summary>
        public string UZADD_DATE
        {
            get
            {
                return _UZADD_DATE;
            }
            set
            {
                _UZADD_DATE = value;
            }
        }

        public string UZADD_USER
        {
            get
            {
                return _UZADD_USER;
            }
            set
            {
                _UZADD_USER = value;
            }
        }
        
        public string UZCHG_DATE
        {
            get
            {
                return _UZCHG_DATE;
            }
            set
            {
                _UZCHG_DATE = value;
            }
        }
        
        public string UZCHG_USER
        {
            get
            {
                return _UZCHG_USER;
            }
            set
            {
                _UZCHG_USER = value;
            }
        }
        #endregion Property public
    }
}
