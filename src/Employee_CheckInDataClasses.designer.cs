namespace EmployeeCheckIn {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DB_CHECK_EMPLOYEE")]
	public partial class Employee_CheckInDataClassesDataContext : System.Data.Linq.DataContext {
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public Employee_CheckInDataClassesDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString"].ConnectionString, mappingSource) {
		}
		
		public Employee_CheckInDataClassesDataContext(string connection) : 
				base(connection, mappingSource) {
		}
		
		public System.Data.Linq.Table<EMPLOYEE> EMPLOYEEs {
			get {
				return this.GetTable<EMPLOYEE>();
			}
		}
		
		public System.Data.Linq.Table<TBL_POSITION> TBL_POSITIONs {
			get {
				return this.GetTable<TBL_POSITION>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EMPLOYEE")]
	public partial class EMPLOYEE : INotifyPropertyChanging, INotifyPropertyChanged {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EMP_ID;
		
		private string _EMP_CODE;
		
		private System.Nullable<int> _EMP_TITLE;
		
		private string _EMP_FIRSTNAME;
		
		private string _EMP_LASTNAME;
		
		private System.Nullable<int> _EMP_POSITION_ID;
		
		private System.Nullable<System.DateTime> _EMP_START_DATE;
		
		private System.Nullable<System.DateTime> _EMP_BIRTH_DATE;
		
		private string _EMP_ID_CARD;
		
		private string _EMP_ADDRESS;
		
		private System.Nullable<int> _EMP_PROVINCE_ID;
		
		private System.Nullable<int> _EMP_POST_CODE;
		
		private string _EMP_PHONE;
		
		private System.Nullable<int> _EMP_STATUS_ID;
		
		private string _EMP_PIC;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnEMP_IDChanging(int value);
		partial void OnEMP_IDChanged();
		partial void OnEMP_CODEChanging(string value);
		partial void OnEMP_CODEChanged();
		partial void OnEMP_TITLEChanging(System.Nullable<int> value);
		partial void OnEMP_TITLEChanged();
		partial void OnEMP_FIRSTNAMEChanging(string value);
		partial void OnEMP_FIRSTNAMEChanged();
		partial void OnEMP_LASTNAMEChanging(string value);
		partial void OnEMP_LASTNAMEChanged();
		partial void OnEMP_POSITION_IDChanging(System.Nullable<int> value);
		partial void OnEMP_POSITION_IDChanged();
		partial void OnEMP_START_DATEChanging(System.Nullable<System.DateTime> value);
		partial void OnEMP_START_DATEChanged();
		partial void OnEMP_BIRTH_DATEChanging(System.Nullable<System.DateTime> value);
		partial void OnEMP_BIRTH_DATEChanged();
		partial void OnEMP_ID_CARDChanging(string value);
		partial void OnEMP_ID_CARDChanged();
		partial void OnEMP_ADDRESSChanging(string value);
		partial void OnEMP_ADDRESSChanged();
		partial void OnEMP_PROVINCE_IDChanging(System.Nullable<int> value);
		partial void OnEMP_PROVINCE_IDChanged();
		partial void OnEMP_POST_CODEChanging(System.Nullable<int> value);
		partial void OnEMP_POST_CODEChanged();
		partial void OnEMP_PHONEChanging(string value);
		partial void OnEMP_PHONEChanged();
		partial void OnEMP_STATUS_IDChanging(System.Nullable<int> value);
		partial void OnEMP_STATUS_IDChanged();
		partial void OnEMP_PICChanging(string value);
		partial void OnEMP_PICChanged();
		#endregion

		public EMPLOYEE() {
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int EMP_ID {
			get {
				return this._EMP_ID;
			}
			set {
				if ((this._EMP_ID != value)) {
					this.OnEMP_IDChanging(value);
					this.SendPropertyChanging();
					this._EMP_ID = value;
					this.SendPropertyChanged("EMP_ID");
					this.OnEMP_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_CODE", DbType="NVarChar(255)")]
		public string EMP_CODE {
			get {
				return this._EMP_CODE;
			}
			set {
				if ((this._EMP_CODE != value)) {
					this.OnEMP_CODEChanging(value);
					this.SendPropertyChanging();
					this._EMP_CODE = value;
					this.SendPropertyChanged("EMP_CODE");
					this.OnEMP_CODEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_TITLE", DbType="Int")]
		public System.Nullable<int> EMP_TITLE {
			get {
				return this._EMP_TITLE;
			}
			set {
				if ((this._EMP_TITLE != value)) {
					this.OnEMP_TITLEChanging(value);
					this.SendPropertyChanging();
					this._EMP_TITLE = value;
					this.SendPropertyChanged("EMP_TITLE");
					this.OnEMP_TITLEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_FIRSTNAME", DbType="NVarChar(255)")]
		public string EMP_FIRSTNAME {
			get {
				return this._EMP_FIRSTNAME;
			}
			set {
				if ((this._EMP_FIRSTNAME != value)) {
					this.OnEMP_FIRSTNAMEChanging(value);
					this.SendPropertyChanging();
					this._EMP_FIRSTNAME = value;
					this.SendPropertyChanged("EMP_FIRSTNAME");
					this.OnEMP_FIRSTNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_LASTNAME", DbType="NVarChar(255)")]
		public string EMP_LASTNAME {
			get {
				return this._EMP_LASTNAME;
			}
			set {
				if ((this._EMP_LASTNAME != value)) {
					this.OnEMP_LASTNAMEChanging(value);
					this.SendPropertyChanging();
					this._EMP_LASTNAME = value;
					this.SendPropertyChanged("EMP_LASTNAME");
					this.OnEMP_LASTNAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_POSITION_ID", DbType="Int")]
		public System.Nullable<int> EMP_POSITION_ID {
			get {
				return this._EMP_POSITION_ID;
			}
			set {
				if ((this._EMP_POSITION_ID != value)) {
					this.OnEMP_POSITION_IDChanging(value);
					this.SendPropertyChanging();
					this._EMP_POSITION_ID = value;
					this.SendPropertyChanged("EMP_POSITION_ID");
					this.OnEMP_POSITION_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_START_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> EMP_START_DATE {
			get {
				return this._EMP_START_DATE;
			}
			set {
				if ((this._EMP_START_DATE != value)) {
					this.OnEMP_START_DATEChanging(value);
					this.SendPropertyChanging();
					this._EMP_START_DATE = value;
					this.SendPropertyChanged("EMP_START_DATE");
					this.OnEMP_START_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_BIRTH_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> EMP_BIRTH_DATE {
			get {
				return this._EMP_BIRTH_DATE;
			}
			set {
				if ((this._EMP_BIRTH_DATE != value)) {
					this.OnEMP_BIRTH_DATEChanging(value);
					this.SendPropertyChanging();
					this._EMP_BIRTH_DATE = value;
					this.SendPropertyChanged("EMP_BIRTH_DATE");
					this.OnEMP_BIRTH_DATEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_ID_CARD", DbType="NVarChar(255)")]
		public string EMP_ID_CARD {
			get {
				return this._EMP_ID_CARD;
			}
			set {
				if ((this._EMP_ID_CARD != value)) {
					this.OnEMP_ID_CARDChanging(value);
					this.SendPropertyChanging();
					this._EMP_ID_CARD = value;
					this.SendPropertyChanged("EMP_ID_CARD");
					this.OnEMP_ID_CARDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_ADDRESS", DbType="NVarChar(255)")]
		public string EMP_ADDRESS {
			get {
				return this._EMP_ADDRESS;
			}
			set {
				if ((this._EMP_ADDRESS != value)) {
					this.OnEMP_ADDRESSChanging(value);
					this.SendPropertyChanging();
					this._EMP_ADDRESS = value;
					this.SendPropertyChanged("EMP_ADDRESS");
					this.OnEMP_ADDRESSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_PROVINCE_ID", DbType="Int")]
		public System.Nullable<int> EMP_PROVINCE_ID {
			get {
				return this._EMP_PROVINCE_ID;
			}
			set {
				if ((this._EMP_PROVINCE_ID != value)) {
					this.OnEMP_PROVINCE_IDChanging(value);
					this.SendPropertyChanging();
					this._EMP_PROVINCE_ID = value;
					this.SendPropertyChanged("EMP_PROVINCE_ID");
					this.OnEMP_PROVINCE_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_POST_CODE", DbType="Int")]
		public System.Nullable<int> EMP_POST_CODE {
			get {
				return this._EMP_POST_CODE;
			}
			set {
				if ((this._EMP_POST_CODE != value)) {
					this.OnEMP_POST_CODEChanging(value);
					this.SendPropertyChanging();
					this._EMP_POST_CODE = value;
					this.SendPropertyChanged("EMP_POST_CODE");
					this.OnEMP_POST_CODEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_PHONE", DbType="NVarChar(255)")]
		public string EMP_PHONE {
			get {
				return this._EMP_PHONE;
			}
			set {
				if ((this._EMP_PHONE != value)) {
					this.OnEMP_PHONEChanging(value);
					this.SendPropertyChanging();
					this._EMP_PHONE = value;
					this.SendPropertyChanged("EMP_PHONE");
					this.OnEMP_PHONEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_STATUS_ID", DbType="Int")]
		public System.Nullable<int> EMP_STATUS_ID {
			get {
				return this._EMP_STATUS_ID;
			}
			set {
				if ((this._EMP_STATUS_ID != value)) {
					this.OnEMP_STATUS_IDChanging(value);
					this.SendPropertyChanging();
					this._EMP_STATUS_ID = value;
					this.SendPropertyChanged("EMP_STATUS_ID");
					this.OnEMP_STATUS_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_PIC", DbType="NVarChar(255)")]
		public string EMP_PIC {
			get {
				return this._EMP_PIC;
			}
			set {
				if ((this._EMP_PIC != value)) {
					this.OnEMP_PICChanging(value);
					this.SendPropertyChanging();
					this._EMP_PIC = value;
					this.SendPropertyChanged("EMP_PIC");
					this.OnEMP_PICChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
