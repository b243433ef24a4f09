/*
 * Maps rows of dbo.TBL_STATUS to objects holding an integer key and a status name of up to 50
 * characters. Each setter ignores a value equal to the current one. Otherwise it calls the
 * matching Changing hook with the new value, raises PropertyChanging, stores the value, raises
 * PropertyChanged with the property's name and then calls the Changed hook. Listeners can
 * therefore see the old value while the changing event runs and the new value once the changed
 * event runs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EmployeeCheckIn
{
	[Table(Name="dbo.TBL_STATUS")]
	public partial class TBL_STATUS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Created once per type and reused, so raising PropertyChanging allocates nothing but
		/// carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EMP_STATUS_ID;
		
		private string _EMP_STATUS_NAME;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnEMP_STATUS_IDChanging(int value);
    partial void OnEMP_STATUS_IDChanged();
    partial void OnEMP_STATUS_NAMEChanging(string value);
    partial void OnEMP_STATUS_NAMEChanged();
    #endregion
		
		public TBL_STATUS()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsPrimaryKey marks this column as the key LINQ to SQL uses to identify the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_STATUS_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int EMP_STATUS_ID
		{
			get
			{
				return this._EMP_STATUS_ID;
			}
			set
			{
				if ((this._EMP_STATUS_ID != value))
				{
					this.OnEMP_STATUS_IDChanging(value);
					this.SendPropertyChanging();
					this._EMP_STATUS_ID = value;
					this.SendPropertyChanged("EMP_STATUS_ID");
					this.OnEMP_STATUS_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMP_STATUS_NAME", DbType="NVarChar(50)")]
		public string EMP_STATUS_NAME
		{
			get
			{
				return this._EMP_STATUS_NAME;
			}
			set
			{
				// Strings compare by content here, so assigning equal text or null over null
				// leaves the object unchanged and silent.
				if ((this._EMP_STATUS_NAME != value))
				{
					this.OnEMP_STATUS_NAMEChanging(value);
					this.SendPropertyChanging();
					this._EMP_STATUS_NAME = value;
					this.SendPropertyChanged("EMP_STATUS_NAME");
					this.OnEMP_STATUS_NAMEChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no subscribers, no event args are built and nothing is raised.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
