#pragma warning disable 1591

namespace EmployeeCheckIn
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="DB_CHECK_EMPLOYEE")]
	public partial class linqAdminStatusDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public linqAdminStatusDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public linqAdminStatusDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqAdminStatusDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqAdminStatusDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public linqAdminStatusDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public System.Data.Linq.Table<TBL_ADMIN_STATUS> TBL_ADMIN_STATUS
		{
			get
			{
				return this.GetTable<TBL_ADMIN_STATUS>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TBL_ADMIN_STATUS")]
	public partial class TBL_ADMIN_STATUS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ADMIN_STATUS_ID;
		
		private string _ADMIN_STATUS_NAME;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnADMIN_STATUS_IDChanging(int value);
    partial void OnADMIN_STATUS_IDChanged();
    partial void OnADMIN_STATUS_NAMEChanging(string value);
    partial void OnADMIN_STATUS_NAMEChanged();
    #endregion

    public event PropertyChangingEventHandler PropertyChanging;

    public event PropertyChangedEventHandler PropertyChanged;

    public TBL_ADMIN_STATUS()
    {
      OnCreated();
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADMIN_STATUS_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
    public int ADMIN_STATUS_ID
    {
      get
      {
        return this._ADMIN_STATUS_ID;
      }
      set
      {
        if ((this._ADMIN_STATUS_ID != value))
        {
          this.OnADMIN_STATUS_IDChanging(value);
          this.SendPropertyChanging();
          this._ADMIN_STATUS_ID = value;
          this.SendPropertyChanged("ADMIN_STATUS_ID");
          this.OnADMIN_STATUS_IDChanged();
        }
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADMIN_STATUS_NAME", DbType="NVarChar(15)")]
		public string ADMIN_STATUS_NAME
		{
			get
			{
				return this._ADMIN_STATUS_NAME;
			}
			set
			{
				if ((this._ADMIN_STATUS_NAME != value))
				{
					this.OnADMIN_STATUS_NAMEChanging(value);
					this.SendPropertyChanging();
					this._ADMIN_STATUS_NAME = value;
					this.SendPropertyChanged("ADMIN_STATUS_NAME");
					this.OnADMIN_STATUS_NAMEChanged();
				}
			}
		}

    protected virtual void SendPropertyChanging()
    {
      if ((this.PropertyChanging != null))
      {
        this.PropertyChanging(this, emptyChangingEventArgs);
      }
    }

    protected virtual void SendPropertyChanged(String propertyName)
    {
      if ((this.PropertyChanged != null))
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
	}
}
#pragma warning restore 1591
