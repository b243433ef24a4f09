/*
 * Maps rows of dbo.TBL_PROVINCE to objects with an integer key and a name of up to 255 characters,
 * and reports each real change of a column value through the standard change notifications. Both
 * setters follow the same order: a partial hook sees the new value, listeners hear of the coming
 * change, the field is written, listeners hear which property changed, and a second partial hook
 * runs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace EmployeeCheckIn
{
	[Table(Name="dbo.TBL_PROVINCE")]
	public partial class TBL_PROVINCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging event, so that
		/// event never names the property about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PROVINCE_ID;
		
		private string _PROVINCE_NAME;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial method given no body in another part of the class is removed at compile time,
    /// together with every call to it.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnPROVINCE_IDChanging(int value);
    partial void OnPROVINCE_IDChanged();
    partial void OnPROVINCE_NAMEChanging(string value);
    partial void OnPROVINCE_NAMEChanged();
    #endregion
		
		public TBL_PROVINCE()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROVINCE_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PROVINCE_ID
		{
			get
			{
				return this._PROVINCE_ID;
			}
			set
			{
				// Assigning the value already held skips both hooks and both events.
				if ((this._PROVINCE_ID != value))
				{
					this.OnPROVINCE_IDChanging(value);
					this.SendPropertyChanging();
					this._PROVINCE_ID = value;
					this.SendPropertyChanged("PROVINCE_ID");
					this.OnPROVINCE_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROVINCE_NAME", DbType="NVarChar(255)")]
		public string PROVINCE_NAME
		{
			get
			{
				return this._PROVINCE_NAME;
			}
			set
			{
				// The string != operator compares text, so assigning equal text, or null over
				// null, raises nothing.
				if ((this._PROVINCE_NAME != value))
				{
					this.OnPROVINCE_NAMEChanging(value);
					this.SendPropertyChanging();
					this._PROVINCE_NAME = value;
					this.SendPropertyChanged("PROVINCE_NAME");
					this.OnPROVINCE_NAMEChanged();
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
