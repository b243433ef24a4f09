/*
 * Maps dbo.TBL_POSITION for LINQ to SQL, with POSITION_ID as the int primary key and POSITION_NAME
 * as an nvarchar(255) column. Each setter acts only when the new value differs. It then calls the
 * partial Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged with
 * the property's name, and finally calls the Changed hook. Calls to partial methods that have no
 * implementation do nothing.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EmployeeCheckIn
{
	[Table(Name="dbo.TBL_POSITION")]
	public partial class TBL_POSITION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// handlers cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _POSITION_ID;
		
		private string _POSITION_NAME;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnPOSITION_IDChanging(int value);
    partial void OnPOSITION_IDChanged();
    partial void OnPOSITION_NAMEChanging(string value);
    partial void OnPOSITION_NAMEChanged();
    #endregion
		
		public TBL_POSITION()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSITION_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int POSITION_ID
		{
			get
			{
				return this._POSITION_ID;
			}
			set
			{
				// Assigning the value already held raises no events and calls no hooks.
				if ((this._POSITION_ID != value))
				{
					this.OnPOSITION_IDChanging(value);
					this.SendPropertyChanging();
					this._POSITION_ID = value;
					this.SendPropertyChanged("POSITION_ID");
					this.OnPOSITION_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSITION_NAME", DbType="NVarChar(255)")]
		public string POSITION_NAME
		{
			get
			{
				return this._POSITION_NAME;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string is a no-op.
				if ((this._POSITION_NAME != value))
				{
					this.OnPOSITION_NAMEChanging(value);
					this.SendPropertyChanging();
					this._POSITION_NAME = value;
					this.SendPropertyChanged("POSITION_NAME");
					this.OnPOSITION_NAMEChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Events are raised only when there are subscribers, so an entity with no listeners
			// skips the invocation.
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
